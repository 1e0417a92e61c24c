/*
 * Lists two rubbish kinds: 果皮 = 0 and 瓶子 = 1.
 */
namespace Talmenix.Alvedex.HappyStreet.ShadowMonster
{
	public enum RubbishType
	{
		果皮 = 0, 瓶子 = 1,
	}
}
