namespace GalnoVex
{
	/// <summary>
	/// Size of item icon that ItemDisplayConfig.LookupSprite returns.
	/// </summary>
	public enum ItemDisplayImageType
	{
		Small,
		Medium,
		Large
	}
}
