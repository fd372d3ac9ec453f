/*
 * Objects report whether they use a sprite collection and can be force-rebuilt.
 */
namespace tk2dRuntime
{
	public interface ISpriteCollectionForceBuild
	{
		bool UsesSpriteCollection(tk2dSpriteCollectionData spriteCollection);

		void ForceBuild();
	}
}
