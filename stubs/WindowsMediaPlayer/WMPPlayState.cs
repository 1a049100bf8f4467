// Stand-in for the Windows Media Player interop assembly WMPLib, which this machine lacks: the
// play states that Fire and the player stand-in use, numbered as Windows Media Player numbers them.
namespace WMPLib
{
	public enum WMPPlayState
	{
		wmppsUndefined = 0,
		wmppsPlaying = 3,
		wmppsReady = 10
	}
}
