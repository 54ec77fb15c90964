namespace GalnoVex
{
	/// <summary>
	/// Card sprite size; CardImageSpritePicker appends the name to a field name, e.g. BlueSmall.
	/// </summary>
	public enum CardImagesSize
	{
		Small,
		Large
	}
}
