/*
 * Holds game-wide constants and shared static state: language and scene indices, upgrade and price
 * tables, animation clip names, per-language UI text, and per-level tables indexed by area and
 * mission. Text tables take the language index first, so LANGUAGE_TYPE picks 0 for the Chinese
 * entries or 1 for the English. The static fields at the end carry the chosen level and game mode
 * between scenes, and every public static array here can be written at run time.
 */
using UnityEngine;

public class GameConst {

	/// <summary>
	/// -1 marks no language chosen and is not a valid index into the text tables.
	/// </summary>
	public const int LANGUAGE_NULL = -1;
	public const int LANGUAGE_CH = 0;
	public const int LANGUAGE_EN = 1;
	/// <summary>
	/// Display names in the same order as the language indices 0 and 1.
	/// </summary>
	public static string[] LANGUAGE = new string[]{"Chinese","English"};
	/// <summary>
	/// Defaults to 0, so text comes from the Chinese entries until set.
	/// </summary>
	public static int LANGUAGE_TYPE;
	
	/// <summary>
	/// Bracketed hex colour tags that NGUI labels read inline, put in front of label text.
	/// </summary>
	public const string COLOR_ORIGE = "[ff8a00]";
	public const string COLOR_GREEN = "[1fd20a]";
	
	public const int USE_INDEX_NULL = -1;
	public const int USE_INDEX_MAIN = 0;
	public const int USE_INDEX_MINOR = 1;
	
	public const int BUY_REBIRTH_PRICE = 200;
	
	//购买子弾
	public const int BUY_BULLET_PRICE = 200;
	public const int BUY_BULLET_COUNT = 200;
	
	public const int WEAPON_MAX_LEVEL = 5;
	public const int AMMO_MAX_LEVEL = 0;
	
	//场景
	public const int SCENE_LANGUAGE = 0;
	/// <summary>
	/// Four level scenes follow, as many as the rows of the LEVELDATA tables.
	/// </summary>
	public const int SCENE_INIT = 1;
	public const int SCENE_MAIN = 2;
	public const int SCENE_LEVEL0_SNOWFIELD = 3;
	public const int SCENE_LEVEL1_DESERT = 4;
	public const int SCENE_LEVEL2_VOLCANO = 5;
	public const int SCENE_LEVEL3_ARENA = 6;
	/// <summary>
	/// Ten entries starting at 0, so HP_LEVEL_MAX below is 10, while BODY_UPGRADE_PRICE holds nine,
	/// one fewer.
	/// </summary>
	public static int[] HP_UPGRADE_VALUE = new int[]{0,50,100,200,350,500,750,1050,1500,2000};
	public const int HP_ORIGIN_VALUE = 200;

	public const int AMMOCOUNT_ORIGIN_VALUE = 500;
	public const int AMMOCOUNT_UPGRADE_VALUE = 100;
	
	/// <summary>
	/// Static initializers run in textual order, so this reads the array declared above; moved
	/// above it, the array would still be null and type initialization would fail.
	/// </summary>
	public static int HP_LEVEL_MAX = HP_UPGRADE_VALUE.Length;
	public static int[] BODY_UPGRADE_PRICE = new int[]{200,300,500,1000,2000,5000,8500,12500,20000};
	
	/// <summary>
	/// Empty, so any index into it is out of range.
	/// </summary>
	public static int[] ENEMY_HP_BOSSLEVEL = new int[0];
	
	public const string ANIM_PLAYER_SHOOT = "shoot";
	public const string ANIM_PLAYER_RELOAD0 = "reload0";
	public const string ANIM_PLAYER_RELOAD1 = "reload1";
	public const string ANIM_PLAYER_RELOAD2 = "reload2";
	public const string ANIM_PLAYER_RELOAD3 = "reload3";
	public const string ANIM_PLAYER_CHANGEWEAPON_DOWN = "down";
	public const string ANIM_PLAYER_CHANGEWEAPON_UP = "up";
	
	public const string ANIM_ENEMY_IDLE = "idle";
	public const string ANIM_ENEMY_RUN = "run";
	public const string ANIM_ENEMY_ATTACK = "attack0";
	/// <summary>
	/// Boss picks one of these at random and looks its clip up by name, so a boss model needs both
	/// clips.
	/// </summary>
	public static string[] ANIM_ENEMY_ATTACKS = new string[]{ "attack0" ,"attack1"};
	public const string ANIM_ENEMY_HURT = "hurt";
	public const string ANIM_ENEMY_STUN = "stun";
	public const string ANIM_ENEMY_DIED = "died";
	public const string ANIM_ENEMY_START = "start";
	
	/// <summary>
	/// Each one-dimensional text array holds the Chinese entry at index 0 and the English at 1.
	/// </summary>
	public static string[] TEXT_LEVEL = { "等级" , "Lv" };
	public static string[] TEXT_BODY_HP = { "最大生命值" ,"Max life" };
	public static string[] TEXT_BODY_AMMOCOUNT = { "携带弹药数" , "The number of rounds" };
	public static string[] TEXT_WEAPON_DAMAGE = { "武器伤害" , "Damage" };
	public static string[] TEXT_INSUFFICIENT = { "资金不足" ,"Not enough gold" };
	public static string[] TEXT_LEVEL_LOCK = { "关卡尚未开启" ,"I’s locked" };
	public static string[] TEXT_PROPITEM_COUNT = { "现有：", "Have: " };
	public static string[] TEXT_PROPITEM_EQUIP = { "使用中"  ,"In use"};
	public static string[] TEXT_PROPITEM_UNEQUIP = { "使用"  ,"Use"};
	public static string[] TEXT_SHOP_DAMAGE = { "伤害"  ,"Damage"};
	public static string[] TEXT_PAY_SUCCESS = { "支付成功！"  ,"Pays successfully! "};
	public static string[] TEXT_PAY_FAIL = { "支付失败！"  ,"Pays failure! "};
	public static string[] TEXT_SHOP_COIN_INFO = { "金币储藏箱，含有"  ,"The gold carton,includes"};
	public static string[] TEXT_SHOP_MONEY_INFO = { "金币储藏箱，含有"  ,"The Energy carton,includes"};
	public static string[] TEXT_SHOP_COIN = { "金币。" ,"gold coins." };
	public static string[] TEXT_SHOP_MONEY = { "能源。" ,"energy points." };
	public static string[] TEXT_SHOP_ERROR = { "网络不好，请稍后再试。" ,"The network is busy, please try again later."};
	public static string[] TEXT_MAIN_EXIT = { "确定退出吗?"  ,"Exit?"};
	/// <summary>
	/// Two-dimensional text tables are [language, item]: here two aid items, like the two prop
	/// items below.
	/// </summary>
	public static string[,] TEXT_AID_NAME = {{"弹幕射击","区域轰炸"},{"Machinegun","Missile"}};
	public static string[,] TEXT_AID_INFO = {{ "凤凰战机使用机关炮进行援护" ,"凤凰战机使用对地导弹进行援护" },{"The Phoenix’s machinegun attack. ","The Phoenix’s missile attack."}};
	
	public static string[,] TEXT_PROP_NAME = {{ "医疗药水"  ,"复活药水"},{ "Potion of life" ,"Potion of revival"}};
	public static string[,] TEXT_PROP_INFO = {{ "立刻恢复50%HP" ,"复活"},{ "Restore 50% of the max life.","After the death, reactivates."}};
	
	/// <summary>
	/// Six shop items per language, the three gold cartons followed by the three energy cartons.
	/// </summary>
	public static string[,] TEXT_SHOPPROP_NAME = {{"小型金币箱","中型金币箱","大型金币箱","小型能量箱","中型能量箱","大型能量箱"},{"Small gold carton","middle gold carton","large old carton","Small energy carton","middle energy carton","large energy carton"}};
	public static string[,] TEXT_SHOPPROP_INFO = {{ "装满金币的集装箱，含有50000金币。" ,"装满金币的集装箱，含有100000金币。","装满金币的集装箱，含有200000金币。","密封能源箱，可提供1000点能源。","密封能源箱，可提供5000点能源。","密封能源箱，可提供10000点能源。" },
	{ "The gold carton,includes 50000 gold coins." ,"The gold carton,includes 100000 gold coins." ,"The gold carton,includes 200000 gold coins." ,"The Energy carton,includes 1000 energy points." ,"The Energy carton,includes 5000 energy points." ,"The Energy carton,includes 10000 energy points."}};
	
	
	//关卡的描述
	public static string[,,] LEVELDATA_NAME = {{{ "关卡1","关卡2","关卡3","关卡4","BOSS"},
		{  "关卡1","关卡2","关卡3","关卡4","BOSS"},
		{  "关卡1","关卡2","关卡3","关卡4","BOSS"},
		{  "关卡1","关卡2","关卡3","关卡4","BOSS"}},
	{{ "Mission1","Mission2","Mission3","Mission4","BOSS"},
		{  "Mission1","Mission2","Mission3","Mission4","BOSS"},
		{  "Mission1","Mission2","Mission3","Mission4","BOSS"},
		{  "Mission1","Mission2","Mission3","Mission4","BOSS"}}};
	/// <summary>
	/// Same [language, area, mission] shape as LEVELDATA_NAME, 2 by 4 by 5, with each mission text
	/// numbered 1 to 5.
	/// </summary>
	public static string[,,] LEVELDATA_INFO = {{{ "1.抵达目标星球，降落时遭遇到了不明物体的袭击，我已经偏离了原定地点。看来需要先搞清楚现在的情况再说了。" ,
		"2.看样子我已经偏离目标地点太远了，从降落时遭遇的袭击来看高空飞行十分危险。我决定从地面前往那里。" ,
		"3.我感觉了危险的气息，我无法确定那是什么，没有什么东西比未知的危险更令人不安了。" ,
		"4.这个星球上存在着十分强大的生物，并且充满攻击性，这与最初的情报并不一致，想到达目标地点恐怕不会太顺利了。" ,
		"5.探测显示我已经快要走出这片地区了，这真是个好消息，我受够了这个鬼地方了。"},
		{"1.天啊！沙漠！雪原竟然与沙漠相邻，这是什么诡异的气候！",
			"2.沙漠中的生物种类变多了，也更具攻击性，我恐怕是闯进了他们的领地，但是我没有其他选择。",
			"3.不知道是不是我的错觉，这些异星生物的攻击变得有策略性了，看起来就像是有人指挥一样。",
			"4.这些天我一直有种被监视的感觉，就好像是被猎手盯上的猎物一样，这让我非常不安。",
			"5.我接受到了来自目标地点的信号，这恐怕是最近唯一的好消息了，我必须尽快离开这里！"},
		{  "1.信号越来越强烈了，我必须尽快找到目标地点才行。",
			"2.炙热并且危险，这是我对这里的全部评价。鬼知道我还要在这里找多久。" ,
			"3.好吧，我要去的地方就在这片火山带的中心，真是“太棒了”！" ,
			"4.如果可以，我现在想用我的武器换一杯冰镇饮料，我就快到达入口了，我必须加速了。" ,
			"5.那些该死的外星生物远离了这个区域，我的直觉告诉我，这不是什么好兆头。因为他们好像在害怕着什么。"},
		{ "1.该死的！高科技生命体！报告上说这里是被遗弃的基地，回去以后我要敲爆他们的脑袋！" ,
			"2.我不知道这里究竟是什么地方，我只知道我现在已经陷入了极度的危险中。",
			"3.我必须想办法离开这里，我要找到这里的航空港，在那里也许有办法。" ,
			"4.我似乎看到我要找的东西了，虽然我的任务指示我要进入基地内部，但是我要说，去他的该死的任务！" ,
			"5.空港的设置很完善，我想我能让伊娃利用这里的设备送我回去。当然，前提是没人妨碍我。"}},
			{{   "1.When arrival goal star, landing bitter experience to unclear object attack, I deviated the original place.",
				"2.From landing the attack of bitter experience looked that the altitude flying is very dangerous. I resolved that goes to there from the ground",
				"3.I felt the dangerous breath, I am unable to determine that is anything, did not have what thing to be more discomforting than the unknown danger",
				"4.On this star has very formidable biology, and fills the aggressivity, this is inconsistent with the initial information, wants to arrive at the goal place too not to be perhaps smooth.",
				"5.The search showed that I soon went out of this zone, this is really a good news, I sufficed this damned place."},
				{"1.Desert! The snowfield is unexpectedly neighboring with the desert, this is any strange climate!",
					"2.In the desert biological type changed, had the aggressivity, perhaps I rushed in their territory, but I did not have other selections.",
					"3.I don’t know that is my illusion, the attacks of these different star biology became have strategical, looked like likely some people of directors.",
					"4.These days I have had plant the monitored feeling, probably is the game which stares by the hunter is the same, this lets me be restless.",
					"5.I accepted from the goal place's signal, this perhaps was recently the only good news, I must leave here as soon as possible!"},
					{ "1.The signal was getting more and more intense, I must find the goal place to be good as soon as possible.",
						"2.Burning hot and danger, this is I to here complete appraisal. The ghost knew how long I must look here.",
						"3.I must go the place in this volcanic zone's core, was really “cool”!",
						"4.I want to use my weapon to trade a cup of iced drink now, I quickly arrived at the entrance, I must accelerate.",
						"5.These damn outside star biology have been far away from this area, my intuition told me, this was not the good sign. Because they are afraid anything probably."},
						{"1.Damn! Robots! Reported said here is the abandoned base, after going back, I must type explode their heads!",
							"2.I do not know that actually here is any place, I only know that I fell into the extreme danger now.",
							"3.I must try to find solution to leave here, I must find here air harbor, perhaps has the means there.",
							"4.I as if saw that place, although my role instructed that I must enter the base, but I must say, WTF!",
							"5.The setting of airport is very perfect, I think that I can let Eva use here suppose prepare to send me to go back. Certainly, the premise is nobody hinders me."}
							}};
	
	/// <summary>
	/// Reward and stat tables are [area, mission], 4 by 5, with the last column for the boss;
	/// LEVELDATA_COIN[1,4] is 2500.
	/// </summary>
	public static int[,] LEVELDATA_COIN = { { 500,525,575,600,1000 }, 
		{ 1250,1500,1500,1600,2500 },
		{ 2000,2000,2500,2500,5000 },
		{ 2750,2750,3000,3250,7000 }
	};
	public static int[,] LEVELDATA_MONEY = { { 50,50,60,60,100 },
		{ 100,112,112,112,200 },
		{ 125,137,137,145,250 },
		{ 150,150,162,162,250}
	};
	public static int[,] LEVELDATA_DAMAGE = { { 10,10,15,15,50 },
		{ 25,25,30,35,75 },
		{ 80,80,100,100,225 },
		{ 150,175,200,225,500 }
	};
	/// <summary>
	/// Boss HP dwarfs the missions: in area 0 the boss has 20000 against 100 for mission 4.
	/// </summary>
	public static int[,] LEVELDATA_HP = { { 80,80,100,100,20000 },
		{ 200,200,275,275,50000 },
		{ 350,350,500,500,100000 },
		{ 550,550,700,700,350000 }
	};
	/// <summary>
	/// GetLength(2) of LEVELDATA_NAME is 5, so BossLevel is 4, the last mission column; like
	/// HP_LEVEL_MAX it relies on its source array being initialized first.
	/// </summary>
	public static int BossLevel = LEVELDATA_NAME.GetLength (2)-1;
	//当前所在的关
	public static Level curLevel;
	/// <summary>
	/// These statics belong to the type, not to any scene object, so they keep their values across
	/// scene loads.
	/// </summary>
	public static LevelData curLevelData;
	public static int LevelNum;
	//是否从游戏中返回
	public static bool isGameBack;
	/// <summary>
	/// Both flags start false and are shared by every scene.
	/// </summary>
	public static bool isEndlessGame;
	
}
