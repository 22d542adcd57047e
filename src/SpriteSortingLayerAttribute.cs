/*
 * Memberless marker attribute, allowed once per field, for an inspector property drawer to pick
 * up.
 */
using System;
using UnityEngine;

namespace VALBETIX.Utilities.General.CustomAttributes
{
    [AttributeUsage(AttributeTargets.Field, Inherited = true, AllowMultiple = false)]
    public class SpriteSortingLayerAttribute : PropertyAttribute
    {
    }
}
