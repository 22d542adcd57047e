/*
 * Word asset for the punchline slot; it adds nothing to Word beyond its own type.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "PelviRix/Words/Punchline", fileName = "Punchline_NAME")]
public class Punchline : Word
{
    
}
