using System;

/// <summary>
/// One row of a category's chemistry table: how much its audience likes another category.
/// </summary>
[Serializable]
public class Category_ChemistryData
{
    public CATEGORY category;
    public int chemistry;
}
