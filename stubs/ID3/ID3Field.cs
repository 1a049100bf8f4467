// Stand-in for the outside ID3 tag library the program was built on, which can't be had; hands the
// work on to TagLibSharp. The fields of a tag, in the order of the value arrays ID3File hands out.
namespace ID3
{
	public enum ID3Field
	{
		Title,
		Artist,
		Album,
		Year,
		Track,
		Comment,
		Genre
	}
}
