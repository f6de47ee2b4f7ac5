// Stand-in for COM release under Mono: the Office stand-ins are plain objects, and Mono's
// Marshal.ReleaseComObject throws for anything that is not a COM object. Being in the global namespace,
// this type is found before System.Runtime.InteropServices.Marshal by the add-in's calls.
public static class Marshal
{
    public static int ReleaseComObject(object o)
    {
        return System.Runtime.InteropServices.Marshal.IsComObject(o) ? System.Runtime.InteropServices.Marshal.ReleaseComObject(o) : 0;
    }
}
