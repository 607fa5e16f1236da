namespace tk2dRuntime
{
	// This just defines things that can cause a tilemap to require a sprite collection rebuild
	public interface ISpriteCollectionForceBuild
	{
		/// <summary>
		/// Lets callers check whether this object depends on a given sprite collection before
		/// calling ForceBuild.
		/// </summary>
		bool UsesSpriteCollection(tk2dSpriteCollectionData spriteCollection);
		void ForceBuild();
	}
}
