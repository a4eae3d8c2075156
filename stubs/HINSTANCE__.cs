// Stand-in for the Windows SDK's module handle type (windef.h's handle declaration): a struct
// whose one member is never used. WinMain takes pointers to it; the programs pass null.
public struct HINSTANCE__
{
	public int unused;
}
