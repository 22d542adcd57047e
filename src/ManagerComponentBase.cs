/*
 * Base for singleton managers that adds library access; library runs a scene search for an
 * ILibraryable each time it is read.
 */
using VALBETIX.Utilities.General;
using VALBETIX.Utilities.General.CustomAttributes;
using UnityEngine;

public class ManagerComponentBase<T> : MonoSingleton<T> where T : ManagerComponentBase<T>
{
    protected ILibraryable library => UtilityFuncs.FindInterfaceInScene<ILibraryable>();
}
