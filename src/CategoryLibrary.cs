/*
 * Asset listing all categories, looked up by their enum value.
 */
using System.Collections.Generic;
using LibraryAssets;
using UnityEngine;

[CreateAssetMenu(menuName = "PelviRix/Categories/CategoryLibrary", fileName = "CategoryLibrary")]
public class CategoryLibrary : ScriptableObject
{
    [SerializeField] private List<Category> categories = new();

    public List<Category> GetCategories()
    {
        return categories;
    }

    /// <summary>
    /// Find returns the first category with a matching enum, or null when none matches.
    /// </summary>
    public Category GetCategoryFromEnum(CATEGORY category)
    {
        return categories.Find(c => c.CATEGORY == category);
    }
}
