namespace Dranovan.ID3
{
	/// <summary>
	/// Which tags the filename conversions use. The registry keeps the number, so the order stays.
	/// </summary>
	public enum ID3Version
	{
		ID3v1,
		ID3v2,
		ID3v1_AND_ID3v2
	}
}
