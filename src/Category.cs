/*
 * Asset describing one joke category: its display name, its CATEGORY enum value, a display colour,
 * and a chemistry table that GameManager searches by category to score setup and punchline words
 * against a prompt.
 */
using System.Collections.Generic;
using UnityEngine;

namespace LibraryAssets
{
    [CreateAssetMenu(menuName = "PelviRix/Categories/Category", fileName = "Category_NAME")]
    public class Category : ScriptableObject
    {
        [SerializeField] private string categoryDisplayName;
        [SerializeField] private CATEGORY category;

        /// <summary>
        /// Color takes 0 to 1 channels: translucent white until a colour is set.
        /// </summary>
        [SerializeField] private Color color = new(1, 1, 1, 100 / 255f);

        public string CategoryDisplayName => categoryDisplayName;
        public CATEGORY CATEGORY => category;

        [Space(15)]
        [SerializeField] private List<Category_ChemistryData> chemistryTable = new();
        public List<Category_ChemistryData> ChemistryTable => chemistryTable;

        public Color Color => color;
    }
}
