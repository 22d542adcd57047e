/*
 * Word asset for the setup slot; it adds nothing to Word beyond its own type.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "PelviRix/Words/Setup", fileName = "Setup_NAME")]
public class Setup : Word
{
    
}
