/*
 * Maps each game event to a fixed clip key on the shared SCSound instance. Effects go through
 * Play(key, GameObject), and background tracks through PlayBackgroundMusic. Methods that take a
 * GameObject pass it on; the other effect methods pass null, and a few call the parameterless
 * Play. Many events share one key, so replacing a clip changes every method mapped to it.
 */
using UnityEngine;

public class IWSound : SCSound {

    public static void OnInitScript()
    {
        // The condition reads Single, running SCSound's getter before defaultPath is assigned.
        if (Single != null)
        {
            
        }
        // defaultPath is assigned without qualification inside a static method, so it is an
        // inherited static shared by every play call below.
        defaultPath = "Sound/";
    }

    //Main
    static public void main_kaishi()
    {
        // Keys are string literals, so a misspelled key is not caught at compile time; searching
        // for a key string finds every event that uses that clip.
        Single.Play("An_001", null);
    }
    static public void main_jiazhang_tanchu()
    {
        Single.Play("An_002", null);
    }


    //Book
    static public void book_fanye()
    {
        // An_003 and An_004 are used only by these two book methods.
        Single.Play("An_003", null);
    }
    static public void book_fanhui()
    {
        Single.Play("An_004", null);
    }



    //1
    static public void one_zhiwu_dianji()
    {
        // An_005 is shared with fourteen_mogu_dianji.
        Single.Play("An_005", null);
    }

    //2
    static public void two_shiwu_bianhua()
    {
        // An_006 is played again by eleven_shiwu_bianhua. The next key, An_007, is reused by
        // eleven_shiwu_fangun and seven_gongyi_paoshiwu.
        Single.Play("An_006", null);
    }
    static public void two_shiwu_fangun()
    {
        Single.Play("An_007", null);
    }
    static public void two_konglong_houjiao()
    {
        Single.Play("An_008", null);
    }
    static public void two_mayi_paxing(GameObject g)
    {
        // Forwards the caller's GameObject instead of null. Seven methods do this: this one,
        // three_feimayi_dianji, eight_gongyi_paxing, twelve_mayi_paxing,
        // feixing_longjuanfen_daiji, JDX_zoulu and FM_mayi_zoulu.
        Single.Play("An_009", g);
    }

    //3
    static public void three_mayi_zhuiba()
    {
        // three_mayi_zhuiba, three_mayi_chujiao and three_siongbu_dianji all play An_159, so the
        // three events make the same call.
        Single.Play("An_159", null);
    }
    static public void three_mayi_chujiao()
    {
        Single.Play("An_159", null);
    }
    static public void three_siongbu_dianji()
    {
        Single.Play("An_159", null);
    }
    static public void three_fubu_dianji()
    {
        Single.Play("An_012", null);
    }
    static public void three_feimayi_dianji(GameObject g)
    {
        Single.Play("An_013", g);
    }

    //4
    static public void four_mayi_diaoluo()
    {
        Single.Play("An_014", null);
    }
    static public void four_mayi_feiwu()
    {
        // An_015 is played again by seven_xiongyi_dianji.
        Single.Play("An_015", null);
    }
    static public void four_shumu_dianji()
    {
        Single.Play("An_016", null);
    }

    //5
    static public void five_yihou_chanluan()
    {
        Single.Play("An_017", null);
    }
    static public void five_chongzi_tan()
    {
        // An_018 and An_019 are reused in group 6 by six_chongzi_dianji and six_xiaomayi_dianji.
        Single.Play("An_018", null);
    }
    static public void five_chongzi_taitou()
    {
        Single.Play("An_019", null);
    }

    //6
    static public void six_chongzi_dianji()
    {
        Single.Play("An_018", null);
    }
    static public void six_luan_dianji()
    {
        Single.Play("An_021", null);
    }
    static public void six_xiaomayi_dianji()
    {
        Single.Play("An_019", null);
    }
    static public void six_weishi()
    {
        Single.Play("An_023", null);
    }

    //7
    static public void seven_yihou_luanchuxian()
    {
        Single.Play("An_024", null);
    }
    static public void seven_xiongyi_dianji()
    {
        Single.Play("An_015", null);
    }
    static public void seven_gongyi_paoshiwu()
    {
        Single.Play("An_007", null);
    }
    static public void seven_gongyi_pengzhang()
    {
        Single.Play("An_027", null);
    }
    static public void seven_binyi_dajia()
    {
        // An_010 is shared by five methods: seven_binyi_dajia, eight_xiongyi_dianji,
        // nine_mayi_dianji, ten_mayi_dajia and thirteen_taichongzi.
        Single.Play("An_010", null);
    }

    //8
    static public void eight_xiongyi_dianji()
    {
        Single.Play("An_010", null);
    }
    static public void eight_gongyi_paxing(GameObject g)
    {
        // An_037 is also played by twelve_mayi_paxing, and both pass the caller's GameObject.
        Single.Play("An_037", g);
    }

    //9
    static public void nine_mayi_dianji()
    {
        Single.Play("An_010", null);
    }
    static public void nine_shiwu_chi()
    {
        Single.Play("An_032", null);
    }
    static public void nine_shiwu_chuxian()
    {
        // An_033 is shared with weishi_shiwu_shuaxin.
        Single.Play("An_033", null);
    }

    //10
    static public void ten_mayi_dajia()
    {
        Single.Play("An_010", null);
    }

    //11
    static public void eleven_shiwu_bianhua()
    {
        Single.Play("An_006", null);
    }
    static public void eleven_shiwu_fangun()
    {
        Single.Play("An_007", null);
    }

    //12
    static public void twelve_mayi_paxing(GameObject g)
    {
        Single.Play("An_037", g);
    }
    static public void twelve_mayi_dongkoudianji()
    {
        Single.Play("An_038", null);
    }
    static public void twelve_mayi_pachu()
    {
        // An_158 appears only in this method.
        Single.Play("An_158", null);
    }
    static public void twelve_mayi_jiaoliu()
    {
        Single.Play("An_039", null);
    }

    //13
    static public void thirteen_taichongzi()
    {
        Single.Play("An_010", null);
    }

    //14
    static public void fourteen_yachong_paopao()
    {
        Single.Play("An_040", null);
    }
    static public void fourteen_mayi_chipaopao()
    {
        Single.Play("An_041", null);
    }
    static public void fourteen_mayi_chimogu()
    {
        Single.Play("An_042", null);
    }
    static public void fourteen_mogu_dianji()
    {
        Single.Play("An_005", null);
    }

    //pintu
    static public void pingtu_pingtukuai_jinru()
    {
        Single.Play("An_044", null);
    }
    static public void pingtu_pingtukuai_chumo()
    {
        Single.Play("An_045", null);
    }
    static public void pingtu_pingtukuai_songkaichumo()
    {
        // Passes neither key nor GameObject, so what it does rests on SCSound's parameterless
        // Play. gedou_3, gedou_2, gedou_1 and gedou_go make the same call.
        Single.Play();
    }
    static public void pingtu_pingtukuai_fanghao()
    {
        Single.Play("An_047", null);
    }
    static public void pingtu_texiao_jieduanxing()
    {
        Single.Play("An_048", null);
    }
    static public void pingtu_qingzhu()
    {
        // An_049 is played by every qingzhu method: pingtu, feixing, weishi, fanpai, gedou, JDX
        // and FM each have one.
        Single.Play("An_049", null);
    }

    //feixing
    static public void feixing_longjuanfen_daiji(GameObject g)
    {
        Single.Play("An_050", g);
    }
    static public void feixing_kaichang()
    {
        // This group's keys are not in method order: feixing_kaichang uses An_116 among neighbours
        // from An_050 to An_058.
        Single.Play("An_116", null);
    }

    static public void feixing_pugongying_pengchu()
    {
        Single.Play("An_051", null);
    }
    static public void feixing_huaban_pengchu()
    {
        Single.Play("An_052", null);
    }
    static public void feixing_huaban_pengzhang()
    {
        Single.Play("An_053", null);
    }
    static public void feixing_shandian()
    {
        Single.Play("An_054", null);
    }
    static public void feixing_mayi_beichuipao()
    {
        Single.Play("An_055", null);
    }
    static public void feixing_mayi_beidian()
    {
        Single.Play("An_056", null);
    }
    static public void feixing_huaban_wancheng()
    {
        Single.Play("An_057", null);
    }
    static public void feixing_zhaoxiang()
    {
        Single.Play("An_058", null);
    }
    static public void feixing_qingzhu()
    {
        Single.Play("An_049", null);
    }

    //weishi
    static public void weishi_chongzi_yaotou()
    {
        Single.Play("An_060", null);
    }
    static public void weishi_chongzi_kaixin()
    {
        Single.Play("An_061", null);
    }
    static public void weishi_chongzi_henkaixin()
    {
        Single.Play("An_062", null);
    }
    static public void weishi_chongzi_outu()
    {
        Single.Play("An_063", null);
    }
    static public void weishi_chongzi_chi()
    {
        Single.Play("An_064", null);
    }
    static public void weishi_chongzi_qidai()
    {
        Single.Play("An_065", null);
    }
    static public void weishi_chongzi_shengqi()
    {
        Single.Play("An_066", null);
    }
    static public void weishi_chongzi_daiji()
    {
        Single.Play("An_067", null);
    }

    static public void weishi_shiwu_dianji()
    {
        // The weishi food keys An_068 and An_069 are unique to this group; the refresh event below
        // reuses An_033.
        Single.Play("An_068", null);
    }
    static public void weishi_shiwu_diaoluo()
    {
        Single.Play("An_069", null);
    }
    static public void weishi_shiwu_shuaxin()
    {
        Single.Play("An_033", null);
    }

    static public void weishi_bianyong()
    {
        // An_108, An_109 and An_110 are also used by FM_mayi_zoulu, FM_mayi_chuxian and
        // FM_mayi_shanxian.
        Single.Play("An_108", null);
    }
    static public void weishi_dianjiyong()
    {
        Single.Play("An_109", null);
    }
    static public void weishi_mayitiao()
    {
        Single.Play("An_110", null);
    }
    static public void weishi_qingzhu()
    {
        Single.Play("An_049", null);
    }


    //fanpai
    static public void fanpai_zipai_tanchu()
    {
        Single.Play("An_071", null);
    }
    static public void fanpai_zipai_fanpai()
    {
        Single.Play("An_072", null);
    }
    static public void fanpai_zipai_zhengque()
    {
        Single.Play("An_073", null);
    }
    static public void fanpai_zipai_cuowu()
    {
        Single.Play("An_074", null);
    }
    static public void fanpai_zipai_feichu()
    {
        Single.Play("An_075", null);
    }
    static public void fanpai_qingzhu()
    {
        Single.Play("An_049", null);
    }

    //gedou
    static public void gedou_3()
    {
        // The four countdown methods make identical calls, so nothing here tells gedou_3 from
        // gedou_go.
        Single.Play();
    }
    static public void gedou_2()
    {
        Single.Play();
    }
    static public void gedou_1()
    {
        Single.Play();
    }
    static public void gedou_go()
    {
        Single.Play();
    }
    static public void gedou_kaishi()
    {
        // Unlike the countdown methods just above, gedou_kaishi names a key.
        Single.Play("An_114", null);
    }
    static public void gedou_NPC_gongji()
    {
        Single.Play("An_081", null);
    }
    static public void gedou_mayi_gongji1()
    {
        Single.Play("An_082", null);
    }
    static public void gedou_mayi_gongji2()
    {
        Single.Play("An_083", null);
    }
    static public void gedou_shandian()
    {
        Single.Play("An_084", null);
    }
    static public void gedou_chudian()
    {
        Single.Play("An_085", null);
    }
    static public void gedou_zhongdu()
    {
        Single.Play("An_086", null);
    }
    static public void gedou_fennu()
    {
        Single.Play("An_087", null);
    }
    static public void gedou_gu_bianhuanweizhi()
    {
        Single.Play("An_088", null);
    }
    static public void gedou_gu_qiaoji()
    {
        Single.Play("An_089", null);
    }
    static public void gedou_mayi_diaoluo()
    {
        Single.Play("An_090", null);
    }
    static public void gedou_mayi_luoshui()
    {
        Single.Play("An_091", null);
    }
    static public void gedou_shengli()
    {
        Single.Play("An_092", null);
    }
    static public void gedou_shibai()
    {
        Single.Play("An_093", null);
    }
    static public void gedou_qingzhu()
    {
        Single.Play("An_049", null);
    }


    //JDX
    static public void JDX_zoulu(GameObject g)
    {
        // Passes its GameObject on; the other JDX methods pass null.
        Single.Play("An_094", g);
    }
    static public void JDX_jiedaotan()
    {
        Single.Play("An_095", null);
    }
    static public void JDX_zadan_jijiangbaozha()
    {
        Single.Play("An_096", null);
    }
    static public void JDX_zadan_baozha()
    {
        Single.Play("An_097", null);
    }
    static public void JDX_shuai()
    {
        Single.Play("An_098", null);
    }
    static public void JDX_yuyin_huanle1()
    {
        Single.Play("An_099", null);
    }
    static public void JDX_yuyin_huanle2()
    {
        Single.Play("An_100", null);
    }
    static public void JDX_yuyin_huanle3()
    {
        Single.Play("An_101", null);
    }
    static public void JDX_mayi_tanchu()
    {
        Single.Play("An_102", null);
    }
    static public void JDX_qingzhu()
    {
        Single.Play("An_049", null);
    }


    //FM
    static public void FM_gezi_shuaxin()
    {
        // FM keys An_104 to An_113 are assigned one per method, but An_108 to An_110 are shared
        // with the weishi group.
        Single.Play("An_104", null);
    }
    static public void FM_gezi_diaoluo()
    {
        Single.Play("An_105", null);
    }
    static public void FM_gezi_shansuo()
    {
        Single.Play("An_106", null);
    }
    static public void FM_shiwu_chuxia()
    {
        Single.Play("An_107", null);
    }
    static public void FM_mayi_zoulu(GameObject g)
    {
        // Same key as weishi_bianyong, but this call passes the caller's GameObject and
        // weishi_bianyong passes null.
        Single.Play("An_108", g);
    }
    static public void FM_mayi_chuxian()
    {
        Single.Play("An_109", null);
    }
    static public void FM_mayi_shanxian()
    {
        Single.Play("An_110", null);
    }
    static public void FM_mayi_diaoluo()
    {
        Single.Play("An_111", null);
    }
    static public void FM_mayi_YES()
    {
        Single.Play("An_112", null);
    }
    static public void FM_mayi_xiao()
    {
        Single.Play("An_113", null);
    }
    static public void FM_qingzhu()
    {
        Single.Play("An_049", null);
    }


    //BGM
    static public void BJ_gushishu()
    {
        // Background tracks use PlayBackgroundMusic rather than Play and take no GameObject.
        Single.PlayBackgroundMusic("An_150");
    }
    static public void BJ_pintu()
    {
        Single.PlayBackgroundMusic("An_151");
    }
    static public void BJ_feixing()
    {
        Single.PlayBackgroundMusic("An_152");
    }
    static public void BJ_weishi()
    {
        Single.PlayBackgroundMusic("An_153");
    }
    static public void BJ_jiyifanpai()
    {
        // BJ_jiyifanpai uses An_157 while BJ_gedou uses An_154, so keys do not follow method
        // order. Check the key itself when changing a track.
        Single.PlayBackgroundMusic("An_157");
    }
    static public void BJ_gedou()
    {
        Single.PlayBackgroundMusic("An_154");
    }
    static public void BJ_jiedongxi()
    {
        Single.PlayBackgroundMusic("An_155");
    }
    static public void BJ_followme()
    {
        Single.PlayBackgroundMusic("An_156");
    }
}
