/*
 * Looks up three non-public members of the Leadtools RasterImage type by reflection and exposes
 * them as MethodInfo fields for callers to invoke. A single shared instance does the lookup once,
 * when the class is first used.
 */
using Leadtools;
using System;
using System.Reflection;

internal class RasterImageConverterHelper
{
    private static readonly RasterImageConverterHelper _instance = new RasterImageConverterHelper();
    public MethodInfo _createFromBitmapHandle;
    public MethodInfo _currentBitmapHandle;
    public MethodInfo _updateCurrentBitmapHandle;

    public static RasterImageConverterHelper Instance
    {
        get
        {
            return _instance;
        }
    }

    public RasterImageConverterHelper()
    {
        // These parameter types select the CreateFromBitmapHandle overload that takes an IntPtr
        // and a bool.
        Type[] typeArray1 = new Type[2];
        typeArray1[0] = typeof(IntPtr);
        typeArray1[1] = typeof(bool);
        this._createFromBitmapHandle = typeof(RasterImage).GetMethod("CreateFromBitmapHandle", BindingFlags.NonPublic | BindingFlags.Static, null, typeArray1, null);
        // GetGetMethod(true) is needed to return the non-public getter. If the property is absent,
        // GetProperty returns null and this line throws NullReferenceException.
        this._currentBitmapHandle = typeof(RasterImage).GetProperty("CurrentBitmapHandle", BindingFlags.NonPublic | BindingFlags.Instance).GetGetMethod(true);
        this._updateCurrentBitmapHandle = typeof(RasterImage).GetMethod("UpdateCurrentBitmapHandle", BindingFlags.NonPublic | BindingFlags.Instance);
    }
}
