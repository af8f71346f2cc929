/*
 * Holds the schema names of the game data tables as static strings, so code can look up a schema
 * without typing its name by hand.
 */
namespace GameDataEditor

{
    /// <summary>
    /// Each field's value equals its own field name; changing a value would detach code that uses
    /// it from records saved under the old name.
    /// </summary>
    public class GDESchemaKeys
    {
        public static string ChargeRoot = "ChargeRoot";
        public static string ItemRoot = "ItemRoot";
        public static string BoxDropRoot = "BoxDropRoot";
        public static string EquipRoot = "EquipRoot";
        public static string MonsterRoot = "MonsterRoot";
        public static string StoneRoot = "StoneRoot";
        public static string EquipEpicRoot = "EquipEpicRoot";
        public static string MonsterSpRoot = "MonsterSpRoot";
        /// <summary>
        /// Matches the "_gdeSchema" value that GDEQuestRootData.SaveToDict writes into every saved
        /// quest record.
        /// </summary>
        public static string QuestRoot = "QuestRoot";
        public static string ShopRoot = "ShopRoot";
        public static string BossRoot = "BossRoot";
        public static string DestroyRoot = "DestroyRoot";
        public static string TalentRoot = "TalentRoot";
        public static string BaseCityRoot = "BaseCityRoot";
        public static string ScienceRoot = "ScienceRoot";
        public static string MakeItemRoot = "MakeItemRoot";
        public static string ScienceCostRoot = "ScienceCostRoot";
        public static string ChapterRoot = "ChapterRoot";
        public static string CurAreaSetRoot = "CurAreaSetRoot";
        public static string DropRoot = "DropRoot";
        public static string AchieveRoot = "AchieveRoot";
        public static string StoryRoot = "StoryRoot";
        public static string StoryMsgRoot = "StoryMsgRoot";
        public static string PlayerRoot = "PlayerRoot";
        public static string BuffRoot = "BuffRoot";
    }
    
}
