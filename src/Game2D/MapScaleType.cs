/*
 * Map scale categories valued 0 to 10; Unknow is zero and the default, SocietyBattle the highest
 * value.
 */
namespace Game2D
{
    public enum MapScaleType
    {
        Unknow		= 0			,
        City        = 1         ,
        Dungeon	    = 2			,
        Arena	    = 3			,
        Boss	    = 4			,
		WorldBoss	= 5			, //世界boss
		CashCow	    = 6			, //摇钱树
		Snowman	    = 7			, //雪人
        Infinite	= 8			, //无尽
        SocietyAdventure    = 9 , //探险
		SocietyBattle	    = 10, //公会战
    }
}
