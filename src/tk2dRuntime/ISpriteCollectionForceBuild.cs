namespace tk2dRuntime
{
	/// <summary>
	/// Interface for AssetPostprocessor implementation to force rebuild on asset change
	/// </summary>
	public interface ISpriteCollectionForceBuild
	{
		/// <summary>
		/// Use this spritecollection?
		/// </summary>
		bool UsesSpriteCollection(tk2dSpriteCollectionData spriteCollection);
		
		/// <summary>
		/// Force build
		/// </summary>
        void ForceBuild();
	}
}
