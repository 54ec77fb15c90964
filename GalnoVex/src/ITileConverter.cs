using System;

namespace GalnoVex
{
	/// <summary>
	/// Turns a set of tiles to a destination colour and type, calling back once all are converted.
	/// </summary>
	public interface ITileConverter
	{
		bool IsConverting { get; }

		void AddTileToConvert(TileController tileController);

		void BeginConversion(Action callback);

		void Reset();
	}
}
