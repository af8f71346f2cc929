/*
 * Returns display text for the game in the language held in Build_Set.cur_language, which each
 * method checks on every call; only initLang's English table keeps state between calls. getTrue
 * picks one of four CN or EN column getters on a data object. getStr looks the Chinese key up in
 * the table that initLang fills, so initLang has to run in EN before getStr can give English. The
 * other methods hold their text inline, picked by chapter, difficulty, diary id and page, and
 * getDiaryPageNum's counts match the pages getDiaryTxt builds for diaries 101 to 104. Unknown ids
 * or languages mostly give an empty string, getStr gives its input back and getDiaryPageNum gives
 * 1.
 */
using System.Text;
using System.Collections;
using UnityEngine;

/// <summary>
/// 当选择语言后进行本地化转换
/// </summary>

public static class LangUtil
{

    /// <summary>
    /// Filled only by initLang, and only when the language is EN at the moment it runs. Keys are
    /// the exact Chinese strings passed to getStr, and values are their English text. If the
    /// language is switched to EN after initLang has run, this table stays empty and every getStr
    /// lookup returns the Chinese text.
    /// </summary>
    private static Hashtable Lang_All_EN = new Hashtable();
    /// <summary>
    /// Maps col_type to one of four getters on baseData: 1 get_col_name, 2 get_col_desc, 3
    /// get_col_first_name, 4 get_col_desc_more, each with an _en variant used when the language is
    /// EN. The default argument is whatever int LangKey.name converts to, so it picks a column only
    /// if that value is 1 to 4. Any other col_type, or a language other than CN and EN, gives
    /// string.Empty without touching baseData; in the other cases baseData is dereferenced, so a
    /// null argument throws.
    /// </summary>
    public static string getTrue(GameDataEditor.IGDEData baseData, int col_type = (int)LangKey.name)
    {

        // The language is read on every call, so a change to Build_Set.cur_language takes effect
        // on the next lookup without any reinitialisation.
        if (Build_Set.cur_language == LANGUAGE_CHOOSE.CN)
        {
            // The CN and EN branches test the same four col_type values; a new column value added
            // to only one branch returns an empty string in the other language.
            if (col_type == 1)
            {
                return baseData.get_col_name();
            }
            else if (col_type == 2)
            {
                return baseData.get_col_desc();
            }
            else if (col_type == 3)
            {
                return baseData.get_col_first_name();
            }
            else if (col_type == 4)
            {
                return baseData.get_col_desc_more();
            }
        }
        else if (Build_Set.cur_language == LANGUAGE_CHOOSE.EN)
        {
            // There is no fallback to the CN getter in this branch: whatever the _en getter
            // returns is the result.
            if (col_type == 1)
            {
                return baseData.get_col_name_en();
            }
            else if (col_type == 2)
            {
                return baseData.get_col_desc_en();
            }
            else if (col_type == 3)
            {
                return baseData.get_col_first_name_en();
            }
            else if (col_type == 4)
            {
                return baseData.get_col_desc_more_en();
            }
        }


        // Reached for col_type outside 1 to 4 in either language, and for any language value other
        // than CN and EN.
        return string.Empty;

    }

    /// <summary>
    /// Returns zhStr unchanged except in EN, where it is swapped for the English text that initLang
    /// stored under that exact key. A null zhStr comes back as null in CN, but in EN the Hashtable
    /// indexer throws ArgumentNullException on a null key.
    /// </summary>
    public static string getStr(string zhStr)
    {

        // Example: in CN, getStr("背包") returns "背包"; in EN, after initLang has run in EN, it
        // returns "Package".
        if (Build_Set.cur_language == LANGUAGE_CHOOSE.CN)
        {

            return zhStr;
        }
        else if (Build_Set.cur_language == LANGUAGE_CHOOSE.EN)
        {

            // The Hashtable indexer returns null for a missing key, so in EN any string not added
            // by initLang falls back to the Chinese text.
            return (string)Lang_All_EN[zhStr] ?? zhStr;
        }

        
        // A language other than CN and EN also shows the Chinese text here, whereas the other
        // methods in this class return empty or, for getDiaryPageNum, 1.
        return zhStr;

    }

    /// <summary>
    /// Must run after Build_Set.cur_language is set and before the first getStr call in EN.
    /// The title and the game scene both call it; the entries are set by key, so a second call
    /// writes the same text again.
    /// </summary>
    public static void initLang()
    {


        // Only this branch adds entries. The CN branch adds nothing, because getStr returns the
        // key itself in CN and never reads the table.
        if (Build_Set.cur_language == LANGUAGE_CHOOSE.EN)
        {
            // Keys must equal the getStr argument character for character, including the ASCII
            // colon in this key; any other spelling finds no entry and gets the Chinese text back.
            Lang_All_EN["获得:"] = "Get:";
            Lang_All_EN["背包"] = "Package";
        }
        else if (Build_Set.cur_language == LANGUAGE_CHOOSE.CN)
        {

        }




    }

    /// <summary>
    /// Returns one of two fixed lines, chosen by idx 1 or 2, for difficulty levels 1 to 8, and only
    /// in CN. An idx other than 1 or 2, a difficulty outside 1 to 8, or the EN language all give
    /// string.Empty.
    /// </summary>
    public static string getChapterP(int idx, int difficult)
    {

        // Only CN holds text; the EN branch further down is empty, so every EN call ends at the
        // final return.
        if (Build_Set.cur_language == LANGUAGE_CHOOSE.CN)
        {

            // Each difficulty block tests idx the same way. For example, getChapterP(1, 3) in CN
            // returns the first line of the difficulty-3 block, and getChapterP(3, 3) returns
            // empty.
            if (difficult == 1)
            {

                if (idx == 1)
                {
                    return "普通章节正常属性生物";
                }
                else if (idx == 2)
                {
                    return "普通章节正常物资掉落几率";
                }
            }
            else if (difficult == 2)
            {
                if (idx == 1)
                {
                    return "生物属性加强";
                }
                else if (idx == 2)
                {
                    return "可额外获取装备配件箱";
                }
            }
            else if (difficult == 3)
            {
                if (idx == 1)
                {
                    return "生物属性很强，需小心应付";
                }
                else if (idx == 2)
                {
                    return "可额外获取高级配件箱、碎片";
                }
            }
            else if (difficult == 4)
            {
                if (idx == 1)
                {
                    return "生物属性极强，很难应付";
                }
                else if (idx == 2)
                {
                    return "获取更多种类高级配件箱、碎片";
                }
            }
            else if (difficult == 5)
            {
                if (idx == 1)
                {
                    return "极度可怕的生物，你将挑战极限!";
                }
                else if (idx == 2)
                {
                    return "稀有品质物品掉落几率增加";
                }
            }
            else if (difficult == 6)
            {
                if (idx == 1)
                {
                    return "无法想象的恐怖生物!";
                }
                else if (idx == 2)
                {
                    return "更多材料及稀有物品";
                }
            }
            else if (difficult == 7)
            {
                if (idx == 1)
                {
                    return "以为这就是终结？还有更难的!";
                }
                else if (idx == 2)
                {
                    // Difficulties 6, 7 and 8 share this idx 2 text; only their idx 1 lines
                    // differ.
                    return "更多材料及稀有物品";
                }
            }
            else if (difficult == 8)
            {
                if (idx == 1)
                {
                    return "终极一战!";
                }
                else if (idx == 2)
                {
                    return "更多材料及稀有物品";
                }
            }
        }
        else if (Build_Set.cur_language == LANGUAGE_CHOOSE.EN)
        {
        }


        // Also the result of every EN call, since the EN branch returns nothing.
        return string.Empty;

    }

    /// <summary>
    /// Builds the story text for chapterId in the current language. In CN each chapter appends its
    /// pieces and returns at once; in EN each chapter returns a literal directly.
    /// </summary>
    public static string getChapterDesc(int chapterId)
    {
        // This check runs before the language check, so when blood_level is 3 the result is empty
        // for every chapter in both CN and EN.
        if (Build_Set.blood_level == 3)
        {
            return string.Empty;
        }

        // Only the CN branch uses the builder. Paragraph breaks come solely from the \n that ends
        // some appends, so a piece without one runs straight into the next piece.
        StringBuilder stb = new StringBuilder();
        if (Build_Set.cur_language == LANGUAGE_CHOOSE.CN)
        {
            // CN covers chapter ids 1 to 17; any other id leaves the branch without returning and
            // gets string.Empty at the end.
            if (chapterId == 1)
            {
                // Chapter 1 ends up as three paragraphs: this piece alone, then the second and
                // third pieces, then the last two, because only the first and third appends end in
                // \n.
                stb.Append("不知昏迷了多久，醒来发现世界换了样子，就连昔日的工友也变成了人不人鬼不鬼的东西，我必须逃出这里，尽快回到家中，这是我唯一的想法。\n");
                stb.Append("逃离中遇到了不少感染者和前所未见的生物，它们狂躁嗜血，不断涌现，疯狂的袭击我，让我疲于应付。虽然如此，但这些都并没有脱离我这个原陆战队士兵的认识范畴，");
                stb.Append("甚至一些免疫子弹，喷射毒液的丧尸都不会让我过于惊讶，借助着绷带和一些医疗箱，总算是撑了下来。\n");
                stb.Append("一路上也见识到了这座工厂的恐怖，不但有最新研制并投入大规模的使用的悬浮科技，也有巨型机甲守卫，");
                stb.Append("甚至还有大量不知从何而来的尸体，也许这家工厂没有表面看似那样简单，它其中包含着大量秘密。");
                return stb.ToString();
            }
            else if (chapterId == 2)
            {
                stb.Append("我很担心我的家人，距离我退役不足一年，对于我的妻儿仍有太多的亏欠。\n");
                stb.Append("终于逃离了工厂，我保持着士兵应有的冷静，首先我需要一辆车。这座停车场有很多辆，但大部分车都是坏掉的，看来军方已经对这里进行了清场。\n");
                stb.Append("幸运的是我发现了一辆经过改装的车，习惯性的做了检查，它应该刚到这里不久。会是谁？来如此危险的工厂？很快我停止了这些思考，我更在意我的家人，发动汽车向家驶去。\n");
                stb.Append("路上我隐约听见到直升机的声音，起初我以为是错觉，但不是。");
                stb.Append("武装直升机上的人开始向我喊话，说我携带了致命性的病毒。哼！要是我被感染，现在应该跟高速路上撞死的那一堆东西一样！\n");
                stb.Append("解决掉烦人的飞机后，麻烦继续接踵而至，先是炸开路障，随后又遇到了断桥，我只好穿越路边的森林，找寻记忆中的矿洞入口，尝试通过矿洞抵达小镇。\n");
                return stb.ToString();
            }
            else if (chapterId == 3)
            {
                stb.Append("在蜿蜒曲折的矿洞中，我救助了一名幸存女性，虽然感到她是工厂老板的女儿，但我无暇顾及，继续深入，好在很快发现了出口，并解决掉一只变异巨兽。");
                return stb.ToString();
            }
            else if (chapterId == 4)
            {
                stb.Append("如果和妻子说我见到了贝尔，她一定不信。\n");
                stb.Append("终于回到了小镇，邻居家的惨剧另我触目惊心，还好在家中并未看到不幸的事情，读过妻子的留言，我非常担忧，但也重燃希望，提起武器向学校赶去。\n");
                return stb.ToString();
            }
            else if (chapterId == 5)
            {
                stb.Append("整个镇子以及学校遍布着被感染者，但是我发现有很多人幸存了下来，他们逃向了教堂，希望我的妻儿也在人群之中，可惜来来到教堂只见到两只'食尸鬼'在残食尸体，\n");
                stb.Append("愤怒的我将他们消灭之后，进入了教堂地下通道，也许这是新的希望！");
                return stb.ToString();
            }
            else if (chapterId == 6)
            {
                stb.Append("难以想象，地下墓穴空间异常庞大，似乎无穷无尽，没有尽头。\n");
                stb.Append("从救助的一位幸存老者那里得知，人群都逃向了避难所，我必须尽快找到它！\n");
                return stb.ToString();
            }
            else if (chapterId == 7)
            {
                stb.Append("这里像一座巨大的迷宫，道路蜿蜒曲折，光线昏暗压抑，还有大量的奇怪生物不断纠缠，令我搜寻线索异常困难，但我不会放弃前行！\n");
                return stb.ToString();
            }
            else if (chapterId == 8)
            {
                stb.Append("避难所中并未发现妻儿，我感到有些沮丧，但是这里的人们对生存的信念、对失散家人追寻的信心触动了我，我将带领大家，共同努力活下去，找寻家人、找寻希望！\n");
                stb.Append("从一位年轻人那里得知，一部分人留在了避难所，而另一部分沿着地铁逃向城市。安顿好伤员和生存物资后，我便起身出发，向地铁隧道深处走去。\n");
                return stb.ToString();
            }
            else if (chapterId == 9)
            {
                stb.Append("地铁通道以及仍在自动运行的地铁上遍布着大量丧尸，我只能杀出一条血路，尽快赶往城市。\n");
                return stb.ToString();
            }
            else if (chapterId == 10)
            {
                stb.Append("原本期望城市能有几分生机，但结果非常失望，这里已完全沦陷，随处可见的都是丧尸和惨剧。\n");
                return stb.ToString();
            }
            else if (chapterId == 11)
            {
                stb.Append("线索显示幸存人群正在逃离城市，前往军事基地，到那里可以获得军队的庇护，但是这条路我并不看好，我必须追赶上他们，希望妻儿也在人群当中。\n");
                stb.Append("在唐人街消灭掉一只巨大的龙形生物后，从救助一名幸存者那里得知，人群进入了下水道。\n");
                return stb.ToString();
            }
            else if (chapterId == 12)
            {
                stb.Append("当我进入下水道后，发现人群的决定是错误的，这里比地面还要凶险数倍。\n");
                return stb.ToString();
            }
            else if (chapterId == 13)
            {
                stb.Append("越深入越担心妻儿，这里不但有丧尸，还有很多奇怪的变异生物，他们散发着恶臭与剧毒，源源不断的从地下深处涌出，我只能小心应对，艰难前行。\n");
                return stb.ToString();
            }
            else if (chapterId == 14)
            {
                stb.Append("终于爬出昏暗的下水道，穿过一片林地来到了公路，路上停满了军事装备，看样子基地一定就在不远处！\n");
                return stb.ToString();
            }
            else if (chapterId == 15)
            {
                stb.Append("进入基地后，我未发现任何线索，并且失望至极，因为基地有这样多的强大军备，都无法幸免于难，到处是变成丧尸的士。远处不时回响着战斗的声音，那里一定还有活人，我要继续前进。\n");
                return stb.ToString();
            }
            else if (chapterId == 16)
            {
                stb.Append("我虽然在海军陆战队服役多年，但从未登上过航母，踏上这个坚固的航母堡垒后，仍然只有失望，几乎没有太多发现。\n");
                return stb.ToString();
            }
            else if (chapterId == 17)
            {
                stb.Append("我继续向基地深处走去，线索少之又少，人群究竟在哪里？幸存者到底是否还活着？另我意想不到是，基地内有大量科研设施和我无法理解的设备，这里应该曾对抗过病毒，想通过科研解决这场灾难，但结果不容乐观。\n");
                return stb.ToString();
            }



        }
        else if (Build_Set.cur_language == LANGUAGE_CHOOSE.EN)
        {

            // EN has text only for ids 1 to 10, so the ids 11 to 17 that CN covers get
            // string.Empty in EN.
            if (chapterId == 1)
            {

                // Returned as one literal with no line breaks, unlike the CN text for the same
                // chapter, which the builder splits into paragraphs.
                return "Do not know how long a coma, wake up to find the world has changed. Even friends who often receive the goods they have brought into their own belong to the same people. I must escape here. This is my only idea. Many people who have been infected along the way, most of whom are unknown, have also witnessed the horrors of this plant. Not only has the recently developed suspension technology been deployed, but also has been used on a large scale, including suspended mine elevators and Usually thought to be ordinary ceramic suspension platform. Although this is the case, these are not out of my awareness of the original special forces, and even some of the special vaccines that will immunize the bullets and spray the venom will not surprise me most. What surprised me most was a military defensive machine armor . This company in the end is what kind of existence, this is the military just have not served how long things actually appear here.";
            }
            else if (chapterId == 2)
            {
                return "xxxx";
            }
            else if (chapterId == 3)
            {
                return "xxxx";
            }
            else if (chapterId == 4)
            {
                return "xxxx";
            }
            else if (chapterId == 5)
            {
                return "xxxx";
            }
            else if (chapterId == 6)
            {
                return "xxxx";
            }
            else if (chapterId == 7)
            {
                return "xxxx";
            }
            else if (chapterId == 8)
            {
                return "xxxx";
            }
            else if (chapterId == 9)
            {
                return "xxxx";
            }
            else if (chapterId == 10)
            {
                return "xxxx";
            }
        }

        // Reached for unknown chapter ids, for EN ids above 10, and for languages other than CN
        // and EN.
        return string.Empty;
    }



    /// <summary>
    /// Compares diary_id as an exact string, so forms such as "0101" or " 101" match nothing. CN
    /// names exist for 101 to 109; the EN branch is empty, so in EN every id gives string.Empty.
    /// </summary>
    public static string getDiaryName(string diary_id)
    {

        if (Build_Set.cur_language == LANGUAGE_CHOOSE.CN)
        {

            if (diary_id == "101")
            {
                return "被感染者日记";
            }
            else if (diary_id == "102")
            {
                return "一位母亲的日记";
            }
            else if (diary_id == "103")
            {
                return "医护人员日记";
            }
            else if (diary_id == "104")
            {
                return "宅男的日记";
            }
            else if (diary_id == "105")
            {
                // The names for 105 to 109 differ only in their last digit, and getDiaryTxt
                // returns these same strings as the page text for those ids.
                return "修女的日记5";
            }
            else if (diary_id == "106")
            {
                return "修女的日记6";
            }
            else if (diary_id == "107")
            {
                return "修女的日记7";
            }
            else if (diary_id == "108")
            {
                return "修女的日记8";
            }
            else if (diary_id == "109")
            {
                return "修女的日记9";
            }

        }
        else if (Build_Set.cur_language == LANGUAGE_CHOOSE.EN)
        {
        }

        return string.Empty;
    }

    /// <summary>
    /// In CN the counts match the pages getDiaryTxt builds for 101 to 104 (9, 9, 7 and 8). Unknown
    /// ids, and every id in EN, give 1 rather than 0, so a caller that walks pages from 1 to the
    /// count still asks for page 1 and gets an empty string from getDiaryTxt.
    /// </summary>
    public static int getDiaryPageNum(string diary_id)
    {
        if (Build_Set.cur_language == LANGUAGE_CHOOSE.CN)
        {

            if (diary_id == "101")
            {
                return 9;
            }
            else if (diary_id == "102")
            {
                return 9;
            }
            else if (diary_id == "103")
            {
                return 7;
            }
            else if (diary_id == "104")
            {
                return 8;
            }
            else if (diary_id == "105")
            {
                // Ids 105 to 109 report 2 pages, but getDiaryTxt ignores page_id for them, so both
                // pages show the same string.
                return 2;
            }
            else if (diary_id == "106")
            {
                return 2;
            }
            else if (diary_id == "107")
            {
                return 2;
            }
            else if (diary_id == "108")
            {
                return 2;
            }
            else if (diary_id == "109")
            {
                return 2;
            }

        }
        else if (Build_Set.cur_language == LANGUAGE_CHOOSE.EN)
        {
        }


        // Default for ids not listed above and for any language other than CN.
        return 1;

    }


    /// <summary>
    /// Builds the text of one page, numbered from 1, of one diary. The appends for the matched page
    /// collect in the builder, which is returned at the end. Diaries 105 to 109 return early with a
    /// fixed string and never look at page_id. An unknown id, a page_id with no block (0, a
    /// negative, or past the count), or EN leaves the builder empty, and the result is an empty
    /// string, not null.
    /// </summary>
    public static string getDiaryTxt(string diary_id, int page_id)
    {
        StringBuilder stb = new StringBuilder();
        // In EN the branch is empty, so every EN call returns an empty string.
        if (Build_Set.cur_language == LANGUAGE_CHOOSE.CN)
        {

            // Each diary block checks page_id for exact equality; for 101 the pages that produce
            // text are 1 to 9.
            if (diary_id == "101")
            {
                if (page_id == 1)
                {
                    // The date has no trailing break, and the next append opens with \n, so the
                    // date ends up on a line of its own above the body.
                    stb.Append("2025年8月12日");
                    stb.Append("\n早上上班迟到了两分钟，被扣了钱，还被老板一顿臭骂…\n都怪街上那个可恶的流浪汉！要不是因为他突然冲出来和我打架，还咬我一口，也不会耽误早班车！");
                    stb.Append("\n想来，这个流浪汉看起来有点异样，眼睛泛红，目光凶戾，好像还在流血…越想越觉得后怕，希望不会有什么后患。真是糟糕的一天！");

                }
                else if (page_id == 2)
                {
                    stb.Append("2025年8月13日\n");
                    stb.Append("今天下班路上觉得之前被咬处隐隐作痛，这才发现伤口并没有愈合的迹象，反而越发红肿，那天被咬还特意用酒精冲洗消毒，似乎没什么用。\n这个流浪汉会不会有问题？可别感染什么细菌，看来明天需要去一趟医院了。");
                    stb.Append("\n可恶，真是恨死这个流浪汉了，越想越气，再让我见到他，一定狠狠揍他一顿！");
                }
                else if (page_id == 3)
                {
                    stb.Append("2025年8月14日\n");
                    stb.Append("今天到医院做了消毒包扎，还开了抗生素，不过伤口依旧是疼，而且只增不减。晚上打开纱布看了看，吓呆了，伤口已经开始化脓，中心部位有白色的小泡泡仔细看来它们好似在移动，");
                    stb.Append("或者说，这些泡泡更像是虫卵…天呢，我在想什么，我用力摇了摇脑袋，再次定睛去看，是的，我没有看错，它们分明就是虫卵在蠕动，啊…….我好害怕，这到底是什么，难道我真的被感染了什么疾病？？？");
                    stb.Append("\n我用碘伏和酒精交替着冲洗了伤口，又吃了成倍的抗生素。现在有点烧，想睡觉…");
                }
                else if (page_id == 4)
                {
                    stb.Append("2025年8月15日\n");
                    stb.Append("天没亮就醒了，烧没退，头晕沉沉的，起来前往医院。我以为会是第一个，结果已经有很多人在排队，观察了一下，竟然大都是被别人抓伤咬伤，");
                    stb.Append("伤口也都差不多，现在的流浪汉这么猖獗吗？医生说我们感染了某种未知病毒，这种病毒从未见过，也没有对症的治疗方法，只能先服用抗生素，可是医院的抗生素已经脱销。");
                    stb.Append("\n我四处去找药店，大多店主都说全市的抗生素都在限量供应，他们这种小药店早已经没货了…我该怎么办？感觉一种无形的东西正在将我吞噬…");
                }
                else if (page_id == 5)
                {
                    stb.Append("2025年8月16日\n");
                    stb.Append("这一天过的极为煎熬，伤口痛，头痛，胃痛，还有恐惧带来的心痛…所以今天没去上班，今天把最后一块牛排煎着吃了，味道大不如从前，总感觉好像少了点什么，奇怪的是，");
                    stb.Append("往常吃不完整块的我今日却觉得没有吃饱，居然对收拾厨房时一小块掉下来的生牛肉蠢蠢欲动，想不到的是自己竟情不自禁的放到嘴里，并且吃的津津有味…我这是怎么了？");
                    stb.Append("\n外面很嘈杂，警车和救护车的声音混在一起，还有人的叫喊声，我已经无暇理会。现在，除了饿和痛，已经没什么别的感觉。");

                }
                else if (page_id == 6)
                {
                    // Pages 6 and 9 of this diary have no date piece and start with \n, so their
                    // text begins with an empty first line.
                    stb.Append("\n伤口依然没有好转，红肿的面积扩大了，边缘开始溃烂，白泡泡也增多了，无聊的拿放大镜观察，泡泡里面有一丝黑线头样的东西在动…难以想象这样一目恶心的场面居然发生在一个高度洁癖的人身上。");
                    stb.Append("我再次咬了一块毛巾，用酒精冲洗了伤口，除了撕心裂肺的疼，没有看到什么变化。天呢，我是做了什么，竟得到这样的惩罚？看这样子，这几天是上不了班了，待会要去采购点吃的，");
                    stb.Append("看看能不能幸运的买点抗生素，希望自己好好休息按时吃药能尽快好起来。");

                }
                else if (page_id == 7)
                {
                    stb.Append("2025年8月17日\n");
                    stb.Append("又是天没亮就醒了，最近醒的越来越早，可能因为外面太吵了，也可能是太饿了。本来还想想煎牛排，无奈昨天去采购，超市肉架子上只有零星几块肉，都买了回来，还买了些肉肠。");
                    stb.Append("本想凑合吃点肉肠作为早餐，却按奈不住自己吃掉了所有的生肉…饥饿和对生肉的向往已然超过了作为进化人类的羞耻感，其实，我已经慢慢接受了这个事实。出去采购时街上的场景、");
                    stb.Append("超市里抢购一空的货架、电视里一波又一波的报道，再封锁消息，对我一个当事人而言，都如同薄纸一张。");
                }
                else if (page_id == 8)
                {

                    stb.Append("2025年8月18日\n");
                    stb.Append("整个胳膊几乎完全腐烂了，我已感觉不到疼痛，白色泡泡继续增多，黑线头不断游走，体温计已经爆表，可身体却没有发烧该有的无力感，只是觉得有股力量在撕扯，仿佛想要迸出体外。");
                    stb.Append("电视里一遍遍的在报道着疫情，是的，他们承认这是一场史无前例的病毒感染事件：起因来自于某个实验项目，小白鼠逃出来咬伤了流浪汉，以至于一传十，十传百被感染。");
                    stb.Append("至于如今疫情的实际发展程度，没人知道。我只看到街上的武装力量越来越多，警笛声不绝于耳，这两天枪声竟也多了起来…");
                }
                else if (page_id == 9)
                {

                    stb.Append("\n已经不认识镜子里的自己，好像自己也成了那个流浪汉：眼睛极度充血，目光就像狼看见猎物一般凶狠。是的，我要去寻找我的猎物了，因为我实在太饿！");
                }


            }
            else if (diary_id == "102")
            {

                // Diary 102 also has pages 1 to 9. Each page appends its date first and opens
                // every following piece with \n.
                if (page_id == 1)
                {


                    stb.Append("2025年8月14日");
                    stb.Append("\n自从儿子上次在街边踢球被流浪狗咬伤后，这几天的治疗毫无效果，如果流言是真的，我知道也没有继续治疗的必要。虽然不想承认，但是儿子已经变成了外面口口相传的丧尸。");
                    stb.Append("\n现在，他还只是对生肉感兴趣，神智也还算清醒，起码有一两个小时是能够认出我是谁的。就算这样，我也是知足的。毕竟，自从他的父亲去世后，我的身边就只有他一个人了。");

                }
                else if (page_id == 2)
                {


                    stb.Append("2025年8月15日");
                    stb.Append("\n冰箱里的生肉所剩无几，儿子今天的食量比昨天还要大。为了防止他伤害自己，出去买肉的时候只能暂时把他绑在了椅子上,店员和我说最近外面出现了丧尸，有多么可怕，让我千万注意保护自己和孩子，没事不要外出，");
                    stb.Append("如果他知道我买生肉是为了供养所谓的“丧尸”，他一定会认为我已经疯了。可对一个视子如命的人来说，又算得了什么呢！");
                    stb.Append("\n回来给儿子洗了澡，他的伤口已经溃烂化脓，用酒精擦拭，发现儿子并没有觉得很痛，只是浑身发烫，像小火炉一样，小脸胀红，到处抓挠着，我又拿着镊子把他伤口里不断生长的小虫子拔了出来，不知道这样他会不会好受一些。");

                }
                else if (page_id == 3)
                {


                    stb.Append("2025年8月16日");
                    stb.Append("\n今天出门采购，发现所有商店都已关门，回来的时候，发现儿子把自己的嘴唇咬烂了，似乎饥肠辘辘的舔着自己的血，嘴里还流着不知道是什么的粘液，闻起来有点腐烂的味道。");
                    stb.Append("\n我只好把家里仅剩的肉罐头和生鸡蛋给他吃掉，吃完后他便蜷缩到角落不再挪动。 ");
                    stb.Append("\n儿子，晚安，妈妈爱你！");

                }
                else if (page_id == 4)
                {

                    stb.Append("2025年8月17日");
                    stb.Append("\n早晨迷迷糊糊醒来，睁眼看不到儿子了，吓的我到处去找，发现儿子在自己房间啃食尼克！尼克是从刚出生就来到我家的小狗，也是儿子最好的伙伴，现在它只剩下了半个身子，眼睛睁的很大，");
                    stb.Append("似乎很不解的在看着儿子，地上到处是血，儿子还不时的去舔舐，看到这一幕，我的心都碎了…瘫坐在地下缓不过神来。儿子含含糊糊地对我说：“妈妈，饿，我饿。血、肉…”，似乎是让我理解他的所作所为，");
                    stb.Append("我当然理解你，亲爱的儿子，妈妈怎么会不理解你的愿望呢？");
                    stb.Append("\n儿子下午就把尼克剩余的身体吃掉了，留下满地被啃的干干净净的骨头，我开始担心，去哪里找更多的肉呢？");

                }
                else if (page_id == 5)
                {


                    stb.Append("2025年8月18日");
                    stb.Append("\n今天把布鲁杀了给儿子吃了。布鲁是邻居家的狗，体型很大， 我猜他们不会发现是我做的，即使发现我也一点也不担心, 这是一个母亲该做的。");
                    stb.Append("\n为了尽量保留鲜血，我用石头而没有用刀宰那条狗，本想再处理一下，谁知被儿子直接抢走了，他的力气已经比我大的多。");
                    stb.Append("\n看着他吃的津津有味，我也很满足。");

                }
                else if (page_id == 6)
                {


                    stb.Append("2025年8月19日");
                    stb.Append("\n今天给他洗澡的时候，发现儿子的肚子涨得很大，肚皮变得很薄，上面还有几条小小的裂口，裂口里好多小虫子在蠕动。");
                    stb.Append("看着这些不停扭动的小怪物，我不觉恶心，只有憎恨。这些可恶的寄生虫让我的孩子变成了今天这个样子。我用镊子一条条的把那些虫子拉出他的体外。折腾了大概有一小时之久，");
                    stb.Append("才总算把那些虫子清理干净了，我将他们冷冻在了冰箱里，足足填满了一整层。");
                    stb.Append("\n看起来孩子舒服点了，居然睡着了，布鲁的肉还能吃一天，儿子的食量越来越大。明天该去哪里找肉呢？我很忧心。");

                }
                else if (page_id == 7)
                {


                    stb.Append("2025年8月20日");
                    stb.Append("\n昨晚做了一个梦，梦见儿子和我在草坪上开心的玩耍，没有一丝忧愁。");
                    stb.Append("\n今天醒来的时候，发现布鲁只剩下了四肢，哎，他还是像小时候一样馋，先吃最好吃的部分。");
                    stb.Append("\n邻居的太太今天来使劲敲我的门，气势汹汹的说有没有见到她的狗。她的态度一向这样，经常来找我们母子的茬，");
                    stb.Append("突然我的脑子里有一个闪念…这个念头让我的心脏砰砰直跳，这也许是个好主意，不过看起来，邻居太太身上的肥肉也太多了。");

                }
                else if (page_id == 8)
                {

                    stb.Append("2025年8月21日");
                    stb.Append("\n自从有了上次的念头，我一直在寻找机会，没想到今天她却送上门来，他说现在政府要求隔离感染者，要举报我们母子，把我们趁早送去隔离区，还威胁我说要报警让警察来搜查。");
                    stb.Append("\n太可笑了，谁也不能伤害我的孩子, 也不会有人能把我的孩子从我身边带走。");
                    stb.Append("\n现在，多嘴的乌鸦永远不会再叫了。");
                    stb.Append("\n看着儿子吃肉喝血的幸福样子，我心满意足，只要有血有肉吃，他就会很安定，不会像新闻里说的那样狂暴，何况他也只是个孩子。");

                }
                else if (page_id == 9)
                {

                    stb.Append("2025年8月21日");
                    stb.Append("\n彻底没有食物了，邻居都走了，儿子今天像发了疯一样，使劲拍打我卧室的门，这一天还是到了吗？");
                    stb.Append("\n作为一个母亲，我理所应当为儿子付出一切，我一点也不后悔，毕竟，只有我才能满足他所有愿望。");

                }


            }
            else if (diary_id == "103")
            {

                // Diary 103 has pages 1 to 7, so the count of 7 from getDiaryPageNum reaches both
                // appended report pages, 6 and 7.
                if (page_id == 1)
                {
                    stb.Append("2025年8月12日");
                    stb.Append("\n今天医院来了个好笑的病人，急匆匆的冲进诊室，说是被路人咬了他一口。哈哈，还有被路人咬的事儿啊！给他上药的时候差点忍不住要笑出来。就是普通的被咬而已啊，其实没有必要大费周章的来医院吧，");
                    stb.Append("现在的人啊，太惜命，有点风吹草动就要去医院，我们医生也是很忙的。这个人还和我讲述了几天前是如何被咬，现在感觉是如何难受，还怀疑自己伤口里面有虫子…说实在的，");
                    stb.Append("我觉得这个病人更适合去看心理科或者精神科。");
                }
                else if (page_id == 2)
                {
                    stb.Append("2025年8月13日");
                    stb.Append("\n今天的病人比昨天的还多，这真是有点奇怪，到下班时间，诊室外还是坐着很多病号。急诊的病患更是人山人海。不过看起来都是普通的外伤，大部分是家里宠物或者流浪动物咬的，");
                    stb.Append("也有一些是人为咬伤，是不是天气太热了，打架的人也多了？他们伤口表现并不异样，只是这些人都莫名其妙的说什么有虫子在伤口里面动，自己要死了。");
                    stb.Append("与之相比，被野外动物咬伤的看起来就有点严重了，伤口化脓，洞穿都是有出现的，不过考虑到夏天野外动物的危险性，还是要妥善处理为好。");
                }
                else if (page_id == 3)
                {
                    stb.Append("2025年8月14日");
                    stb.Append("\n病人越来越多，看来事情没那么简单了，电视新闻提醒大家尽量待在家里别外出，尤其是要避开身上有伤的流浪动物和人。卫生部也发了通告，要求大家被咬后要及时接种狂犬疫苗和破伤风，");
                    stb.Append("还说为缓解各大医院压力，已经分发疫苗到各个社区医院，大家可以就近就医。只是病患依然不见少，好累，睡了。");
                }
                else if (page_id == 4)
                {
                    stb.Append("2025年8月15日");
                    stb.Append("\n今天去给传染病科送药经历了紧张的一幕：一个女病人神志有点恍惚，目光凶狠，跌跌撞撞地追赶其他病人，整个科室都乱了套，还好保安队及时赶到控制住了她。");
                    stb.Append("虽说在医院这么多年见过很多失控的场面，只是这次让我至今惊魂未定是那个人的眼神，好像只有在电影里见过，对，就是之前看过一个丧尸片，难道他被感染了某种病毒？");
                    stb.Append("天呢，不敢想…听说后来捆起来打了镇定才安静下来，会诊医生们说这个女病人好像不是狂犬病发作，反而是有点类似于小说里丧尸的感觉,这和我的想法不谋而合，");
                    stb.Append("只是我觉得这也太不现实了吧，丧尸怎么可能存在在现实里呢！只是有个大夫信誓旦旦的，说病人想要吃生肉，咬人什么的，是被什么新型病毒所控制，这太吓人了。");
                }
                else if (page_id == 5)
                {
                    stb.Append("2025年8月16日");
                    stb.Append("\n医院已经启动了所有应急设施和病房，这里更像是个疫区，我们一个个穿着就像宇航员，机械的移动着，所有的一切努力似乎都是徒劳，所有抗生素和药物对新型病毒都没有任何效果。");
                    stb.Append("我们看着那些血腥的溃烂，涌动的“虫卵”一点点吞噬掉那些被捆绑在床上的病人，而对于我们医护人员，我懂得这是国家危机时刻，我们要履行医者的誓言，");
                    stb.Append("只是，当我亲眼见到一个个死去的病人又莫名其妙“复活”、那凶暴的眼神和周围惊恐的目光交织在一起的时候，我感到无比绝望。");
                }
                else if (page_id == 6)
                {
                    // Report pages put a heading where the date would be and place each field on
                    // its own line with a leading \n.
                    stb.Append("附录：诊断报告1");
                    stb.Append("\n性别：女");
                    stb.Append("\n年龄：19 ");
                    stb.Append("\n病人送来时情绪极度不稳定，狂躁不安，据家人讲述有被野猫咬伤，已注射狂犬疫苗。");
                    stb.Append("\n身体持续高热，情绪亢奋，不易控制，表现出明显的攻击欲望。伤口溃烂，双眼眼白呈充血泛红、畏光。据家人描述，对生肉表现出极大的兴趣。并有攻击其他人的行为。疑似不明传染病。");
                    stb.Append("\n治疗方案：病人隔离，血液检查，使用镇定剂控制病人，暂时按照狂犬病进行处理。");
                }
                else if (page_id == 7)
                {
                    stb.Append("附录：诊断报告2");
                    stb.Append("\n性别：男");
                    stb.Append("\n年龄：23");
                    stb.Append("\n病人被他人咬伤，自行处理后加重，持续发热24小时，来医院后先进行消毒处理。");
                    stb.Append("\n伤口可见明显齿痕，圆形创面，化脓溃烂现象明显，按压伤口可见白色分泌物渗出，并且有少量线状不明寄生物，活性很强，药物无法抑制或杀死。病人持续发热，体温不高于39摄氏度");
                    stb.Append("\n治疗方案：伤口切开，将脓液排出，用双氧水进行深度冲洗，剔除寄生物，上药后配合外用药水进行治疗，每日换药。并进行狂犬疫苗的注射。");
                }


            }
            else if (diary_id == "104")
            {

                // Diary 104 has pages 1 to 8, matching its count of 8; this first page is a single
                // date-and-body pair.
                if (page_id == 1)
                {
                    stb.Append("2025年8月13日");
                    stb.Append("\n死老太婆昨天出去买菜到现在还没有回来了，厨房里的东西快被我吃光了，肚子饿得发慌。她之前说过要把我丢下不管，不会是真的吧？她要真敢把我丢下，我就打死她。");

                }
                else if (page_id == 2)
                {
                    stb.Append("2025年8月14日");
                    stb.Append("\n今天饿了一整天，不过游戏终于打通关了，很有成就感，想喝点啤酒庆祝下，翻箱倒柜只找出来几块过期的干面包，真该死。死老太婆还没有回来，她并没有其他地方可以住，");
                    stb.Append("她到底去了哪里？刚才电视上的新闻说，本市爆发了丧尸病毒，哈哈，真是好笑，游戏成为了现实？不过，难道那个老太婆已经被感染了？");
                    stb.Append("\n...");
                    stb.Append("天啊，就在刚才，大门边一直传来奇怪的喘息声和脚步声，我顺着猫眼看了出去，竟然看到那个死老太婆在门外徘徊。她浑身发青，脖子上有一个巨大的伤口，都开始腐烂了，");
                    stb.Append("伤口周围的血迹也已经干涸，手里还提着一个菜篮子，喉咙里不停地发出呻吟声，就跟...真的就跟游戏里的丧尸一样！她果然已经被感染了。我该怎么办？");
                }
                else if (page_id == 3)
                {
                    stb.Append("2025年8月15日");
                    stb.Append("\n2这一天过得焦躁不安，老太婆时而回来转悠转悠，发出那可怕的喘息声，时而又不见了她的踪影，真是太烦了。新闻上说他们正在搜救幸存者。该死，昨晚我明明已经发出求救信号，");
                    stb.Append("这群没用的公职人员怎么还没来救我？我快饿死了……我是该趁老太婆不注意时冲出去逃走，还是留在家里等救援？");
                }
                else if (page_id == 4)
                {
                    stb.Append("2025年8月16日");
                    stb.Append("\n最后的一片干面包也已经被我吃掉。我实在是太饿了。我猜想那个死老太婆手中的菜篮里面一定有很多食物。如果能拿到，我就可以再坚持几天等待救援。但如果我开门，");
                    stb.Append("她会不会像游戏里的丧尸一样攻击我？我得找个趁手的武器干掉她，然后把菜篮抢过来！");
                }
                else if (page_id == 5)
                {
                    stb.Append("2025年8月17日");
                    stb.Append("\n我已忍无可忍,去厨房提了一把尖刀就出去了。是的，食物到手了！那个老太婆也被我干掉了，没想到我这么厉害。");
                    stb.Append("\n只是有件事让我有点奇怪。那个老太婆见到我时明明凶狠地扑了过来，我没看错，我清楚的记得那个眼神，就是游戏里丧尸的目光，但在她看到我的脸之后却停了下来，");
                    stb.Append("好似急刹车一样，原地呆呆地看着我，像是认得我一样，难道是他不忍心伤害自己的孩子？。");
                    stb.Append("不对不对，这肯定是我的错觉，丧尸怎么可能还有意识呢！这种时候自保比较重要，食物最重要。我毫不手软地将尖刀直刺过去，正中她的胸膛，血液像个喷泉一样大量涌出，");
                    stb.Append("弄的我一身都是，真该死，不过幸好食物到手了，嘿嘿。");

                }
                else if (page_id == 6)
                {
                    stb.Append("2025年8月19日");
                    stb.Append("\n很多天了，还是没人来救我。菜篮子里食物早已吃光。网上有人说他们打算放弃这里了，可恶，果然公职人员都是废物！看来我要自己闯出去，杀光丧尸，也许还能成为英雄！");
                    stb.Append("到时候，所有人都会崇拜我。");
                    stb.Append("\n决定了，我要像游戏里一样，杀光外面的丧尸！明天一早，我就动身！");
                }
                else if (page_id == 7)
                {
                    stb.Append("2025年8月20日");
                    stb.Append("\n说实话，现在有点害怕，周围黑压压的，感觉随时都会冲过来一个嗜血的丧尸。我现在正躲在一个简易的街边便利店里写日记。");
                    stb.Append("早晨出门倒是没有遇到任何人，可能是放松了警惕，结果刚走不远，就被一个突然扑上来的丧尸咬到了小腿。在我英勇的搏斗下，它最终还是被我干掉了，暂且先在这里休息一下，");
                    stb.Append("养足体力才能出去战斗，幸运的是这里竟然还有美味的生肉可以吃！");

                }
                else if (page_id == 8)
                {
                    stb.Append("2025年8月21日");
                    stb.Append("\n饿、痛，头昏眼花，四肢无力，口干舌燥，这个样子真是没法出去战斗了。");
                    stb.Append("\n救援队怎么还没到，真是一群废物，废物！");
                    stb.Append("\n眼前的场景时而模糊，时而清晰，我不要当英雄了，当英雄好痛苦。");
                    stb.Append("\n我想回家，老太婆你没真死吧，快给我送生肉来啊…");
                }
            }
            else if (diary_id == "105")
            {
                // These returns skip the builder, so for 105 to 109 any page_id gives the same
                // text that getDiaryName gives for that id.
                return "修女的日记5";
            }
            else if (diary_id == "106")
            {
                return "修女的日记6";
            }
            else if (diary_id == "107")
            {
                return "修女的日记7";
            }
            else if (diary_id == "108")
            {
                return "修女的日记8";
            }
            else if (diary_id == "109")
            {
                return "修女的日记9";
            }
        }
        else if (Build_Set.cur_language == LANGUAGE_CHOOSE.EN)
        {
        }




        // Empty unless a CN block for diary 101 to 104 matched page_id; never null.
        return stb.ToString();

    }






}
