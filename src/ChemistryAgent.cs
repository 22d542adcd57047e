/*
 * Fills a chemistry row's title and amount labels and gives both the same colour.
 */
using TMPro;
using UnityEngine;

public class ChemistryAgent : MonoBehaviour
{
    [SerializeField] private TMP_Text chemTitle;
    [SerializeField] private TMP_Text chemAmount;

    public void Initialise(string title, string amount, Color color)
    {
        this.chemTitle.text = title;
        this.chemAmount.text = amount;

        this.chemTitle.color = color;
        this.chemAmount.color = color;
    }
}
