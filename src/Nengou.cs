/*
 * Converts between dates held as yyyymmdd integers and Japanese era names, and keeps one
 * instance's date, era and era year in step in both directions. Four parallel tables share one
 * index, which gindex points into after every lookup: era start dates, a court category, era names
 * and katakana readings. Setting seireki or seireki_d runs seireki_wareki_proc, which scans the
 * start dates backwards from the newest. Setting wareki runs wareki_seireki_proc, which scans the
 * names and writes the era's start date back. Choose the court setting before a date-to-era
 * conversion, because only shared entries or entries of that court can match, and a name lookup
 * may itself change the setting.
 */
using System;
using System.Globalization;

namespace Nengou
{
    /// <summary>
    /// Holds a single current conversion: every setter and conversion call overwrites the shared
    /// fields, so the values read afterwards reflect only the latest call.
    /// </summary>
    public class nengou
    {
        // 南北朝対応 0:北朝 1:南朝
        private int gnanbokucyo;
        /// <summary>
        /// Starts at 0 because the field takes the int default.
        /// </summary>
        public int nanbokucyo
        {
            get
            {
                return this.gnanbokucyo;
            }
            set
            {
                // Values other than 0 and 1 are ignored and the previous setting stays. Changing
                // it does not redo the era already stored, so set it before assigning a date.
                if (value == 0 || value == 1)
                {
                    this.gnanbokucyo = value;
                }
            }
        }

        // デフォルトは元号の開始日を返す、トグルを指定した場合は開始年の年末を返す。
        private bool gsokyu;
        public bool sokyu
        {
            get
            {
                return this.gsokyu;
            }
            set
            {
                // Only the name-to-date lookup reads this flag. Date-to-era conversion ignores it,
                // and changing it does not redo a lookup already made.
                this.gsokyu = value;
            }
        }

        // 西暦（入力）
        private Int32 gseireki = -1;
        public Int32 seireki
        {
            get
            {
                Int32 rc = this.gseireki;
                // A negative stored value, including the initial -1 before any assignment, reads
                // as 0.
                if (rc < 0)
                {
                    rc = 0;
                }
                return rc;
            }
            set
            {
                // The raw value is stored first and the DateTime copy and era are derived from it.
                // The era lookup never touches gseireki, so an out-of-range input such as 30000101
                // is kept here while warekinen becomes 0 and wareki reads empty.
                this.gseireki = value;
                this.gseireki_y4 = value / 10000;
                // D8 pads to eight digits so that years under 1000 still fit the yyyyMMdd pattern;
                // for example, 7010321 becomes "07010321". When parsing fails, as for a negative
                // value or a day that does not exist, gdate is set to default(DateTime).
                DateTime.TryParseExact(value.ToString("D8"), "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out this.gdate);
                this.gwarekinen = this.seireki_wareki_proc(value);
            }
        }

        // 西暦 DateTime型（入力)
        private Int32 gseireki_y4 = -1;
        /// <summary>
        /// Kept in step with gseireki by both date setters and by the name lookup. It holds
        /// default(DateTime) whenever the last parse failed.
        /// </summary>
        private DateTime gdate;
        /// <summary>
        /// Returns default(DateTime) while the stored yyyymmdd value is negative or is not a calendar
        /// day, such as 15040230.
        /// </summary>
        public DateTime seireki_d
        {
            get
            {
                DateTime rc = new DateTime();

                if (this.gseireki >= 0)
                {
                    rc = this.gdate;
                }

                return rc;
            }
            set
            {
                this.gdate = value;
                this.gseireki_y4 = this.gdate.Year;
                // The DateTime is stored as given, time of day included, while the integer form
                // keeps only the date; for example, 2019-05-01 gives 2019*10000 + 5*100 + 1 =
                // 20190501.
                this.gseireki = this.gdate.Year * 10000 + this.gdate.Month * 100 + this.gdate.Day;
                // Assigning default(DateTime) gives 10101, which is below the first start date in
                // the table, so the era and era year are cleared.
                this.gwarekinen = this.seireki_wareki_proc(this.gseireki);

            }
        }

        // 元号 [()省略形]
        private int gindex = -1;
        public string wareki
        {
            get
            {
                string rc = "";

                // gindex is -1 before any lookup and after a failed one, so the name reads as
                // empty then.
                if (this.gindex >= 0)
                {
                    rc = this.cwareki[this.gindex];
                }
                return rc;
            }
            set
            {
                // Assigning runs a lookup that overwrites the date, the era year (1), the era index
                // and possibly the court setting. An unknown name sets them to 0, 0 and -1.
                wareki_seireki_proc(value); // 元号は西暦に変換 (戻り値は不要)
            }
        }

        // 西暦への変換
        private Int32 wareki_seireki_proc(string iwareki)
        {
            // Returns the era's start date as yyyymmdd, or 31 December of its start year when
            // sokyu is set, and 0 for an unknown name. It also sets gindex, gseireki, warekinen
            // and gdate, and sets the court setting for court-specific eras.
            Int32 rc = 0;
            Int32 ix = 0;

            // Scans from the last entry, so a name listed twice, such as 元中, resolves to its later
            // position. When nothing matches, the loop ends with ix at -1, which marks the failure
            // below. A null name throws at the CompareTo call.
            for (ix = this.cwareki.Length - 1; ix >= 0; ix--)
            {
                if (iwareki.CompareTo(cwareki[ix]) == 0)
                {
                    break;
                }
            }

            // 該当する元号が見つからない場合
            this.gindex = ix;
            if (this.gindex < 0)
            {
                this.gseireki_y4 = 0;
                this.gseireki = 0;
                this.gwarekinen = 0;
            }
            else
            {
                this.gseireki_y4 = (this.cseireki[ix] / 10000);
                if (this.gsokyu == true)
                {
                    // With sokyu set, 令和 starts at 20190501, which gives year 2019 and 2019*10000
                    // + 1231 = 20191231.
                    this.gseireki = this.gseireki_y4 * 10000 + 1231;
                }
                else
                {
                    this.gseireki = this.cseireki[ix];
                }
                // A name lookup always lands in the first year of the era, whichever day is chosen
                // above.
                this.gwarekinen = 1;

                // Court-specific eras switch the court setting to match, so a following date
                // conversion stays on the same court. Shared (22) and ordinary (10) eras leave the
                // setting unchanged.
                if (this.cno[ix] == 20)
                {  // 北朝------------
                    this.gnanbokucyo = 0;
                }
                if (this.cno[ix] == 21)
                {  // 南朝------------
                    this.gnanbokucyo = 1;
                }

                rc = this.gseireki;
            }
            // Refreshes gdate from the new integer. For an unknown name the value is 0, so parsing
            // "00000000" fails and gdate becomes default(DateTime).
            DateTime.TryParseExact(this.gseireki.ToString("D8"), "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out this.gdate);

            return rc;
        }

        // 和暦から西暦への変換
        public Int32 wareki_henkan(string iwareki)
        {
            // Does the same as assigning wareki, but also returns the yyyymmdd result, which is 0
            // when the name is unknown.
            return this.wareki_seireki_proc(iwareki);
        }

        // 和暦年
        private Int32 gwarekinen = -1;
        public Int32 warekinen
        {
            get
            {
                // This is -1 until the first conversion, 0 after a failed date-to-era conversion
                // or an unknown name, 1 after a successful name lookup, and otherwise the computed
                // era year.
                return this.gwarekinen;
            }
        }

        //元号 カタカナ
        public string wareki_kana
        {
            get
            {
                string rc = "";

                // Reads the katakana at the same index as the name, so it follows whichever lookup
                // ran last.
                if (this.gindex >= 0)
                {
                    rc = this.cwarekikana[this.gindex];
                }
                return rc;
            }
        }

        // 西暦から和暦への変換
        public Int32 seireki_henkan(Int32 iy4mmdd)
        {
            // Returns the era year, or 0 when the date is out of range. The era name is then read
            // from wareki, and gseireki and gdate are left untouched.
            return this.seireki_wareki_proc(iy4mmdd);
        }

        /// <summary>
        /// An entry added to one of the four tables must be added at the same position in all of
        /// them, because this scan and the name lookup read them by one shared index.
        /// </summary>
        private Int32 seireki_wareki_proc(Int32 iy4mmdd)
        {
            Int32 ix = 0;
            Int32 rc = 0;
            // These are cleared first, so the early return below leaves the result marked as not
            // found.
            this.gindex = -1;
            this.gwarekinen = 0;

            // The lower bound is the first start date in the table, and dates from 22000000 upward
            // are rejected. The month and day of the input are not checked for being a real
            // calendar day.
            if (iy4mmdd < 6450600 || iy4mmdd >= 22000000)
            {
                return rc;
            }

            // Walks backwards from the newest era and takes the first entry whose start is not
            // after the input, which relies on the start dates rising. An entry for the other
            // court is passed over, and the scan goes on with older entries.
            for (ix = this.cseireki.Length - 1; ix >= 0; ix--)
            {
                if (iy4mmdd >= this.cseireki[ix])
                {
                    switch (this.cno[ix])
                    {
                        case 10:
                        case 22: // 南北朝共通
                            // The era year counts the start year as 1. For example, 20190430 stops
                            // at 平成 (19890108) and gives 2019 - 1989 + 1 = 31, while 20190501
                            // stops at 令和 and gives 1.
                            rc = (iy4mmdd / 10000) - (this.cseireki[ix] / 10000) + 1;
                            this.gindex = ix;
                            this.gwarekinen = rc;
                            return rc;

                        case 20: // 北朝
                            // Northern entries count only when the court setting is 0. Otherwise
                            // break leaves the switch, and the loop tries the previous entry.
                            if (this.gnanbokucyo == 0)
                            {
                                rc = (iy4mmdd / 10000) - (this.cseireki[ix] / 10000) + 1;
                                this.gindex = ix;
                                this.gwarekinen = rc;
                                return rc;
                            }
                            break;

                        case 21: // 南朝
                            // Southern entries count only when the court setting is 1, in the same
                            // way as the northern case above.
                            if (this.gnanbokucyo == 1)
                            {
                                rc = (iy4mmdd / 10000) - (this.cseireki[ix] / 10000) + 1;
                                this.gindex = ix;
                                this.gwarekinen = rc;
                                return rc;
                            }
                            break;

                        default:
                            break;
                    }
                }
            }

            return rc;
        }

        // 西暦年月日データ
        private Int32[] cseireki = { 6450600, 6500215, 6860720, 7010321, 7040510, 7080111, 7150902, 7171117, 7240204, 7290805,
                           7490414, 7490702, 7570818, 7650107, 7670816, 7701001, 7810101, 7820819, 8060518, 8100919,
                           8240105, 8340103, 8480613, 8510428, 8541130, 8570221, 8590415, 8770416, 8850221, 8890427,
                           8980426, 9010715, 9230411, 9310426, 9380522, 9470422, 9571027, 9610216, 9640710, 9680813,
                           9700325, 9731220, 9760713, 9781129, 9830415, 9850427, 9870405, 9890808, 9901107, 9950222,
                           9990113, 10040720, 10121225, 10170423, 10210202, 10240713, 10280725, 10370421, 10401110, 10441124,
                           10460414, 10530111, 10580829, 10650802, 10690413, 10740823, 10771117, 10810210, 10840207, 10870407,
                           10941215, 10961217, 10971121, 10990828, 11040210, 11060409, 11080803, 11100712, 11130713, 11180403,
                           11200410, 11240403, 11260122, 11310129, 11320811, 11350427, 11410710, 11420428, 11440223, 11450722,
                           11510126, 11541028, 11560427, 11590420, 11600110, 11610904, 11630329, 11650605, 11660827, 11690408,
                           11710421, 11750728, 11770804, 11810714, 11820527, 11840416, 11850814, 11900411, 11990427, 12010213,
                           12040220, 12060427, 12071025, 12110309, 12131213, 12190412, 12220413, 12241120, 12250420, 12271210,
                           12290305, 12320402, 12330415, 12341105, 12350919, 12381123, 12390207, 12400716, 12430226, 12470228,
                           12490318, 12561005, 12570314, 12590326, 12600413, 12610220, 12640228, 12750425, 12780229, 12880428,
                           12930805, 12990425, 13021121, 13030805, 13061214, 13081009, 13110428, 13120320, 13170203, 13190428,
                           13210223, 13241201, 13260426, 13290829, 13310809, 13320428, 13340129, 13360229, 13380828, 13400428,
                           13420427, 13451021, 13461208, 13500227, 13520927, 13560328, 13610329, 13620923, 13680218, 13700724,
                           13720400, 13750227, 13750527, 13790322, 13810210, 13810224, 13840227, 13840428, 13870823, 13890209,
                           13900326, 13929999, 13940705, 14280427, 14290905, 14410217, 14440205, 14490728, 14520725, 14550725,
                           14570928, 14601221, 14660228, 14670305, 14690428, 14870720, 14890821, 14920719, 15010229, 15040230,
                           15210823, 15280820, 15320729, 15551023, 15580228, 15700423, 15730728, 15921208, 15961027, 16150713,
                           16240230, 16441216, 16480215, 16520918, 16550413, 16580723, 16610425, 16730921, 16810929, 16840221,
                           16880930, 17040313, 17110425, 17160622, 17360428, 17410227, 17440221, 17480712, 17511027, 17640602,
                           17721116, 17810402, 17890125, 18010205, 18040211, 18180422, 18301210, 18441202, 18480228, 18541127,
                           18600318, 18610219, 18640220, 18650407, 18680908, 19120730, 19261225, 19890108, 20190501
                         };

        // 南北朝対応 区分 10:その他 20:北朝 21:南朝 22:南北朝共通
        private int[] cno = { 10, 10, 10, 10, 10, 10, 10, 10, 10, 10,
                   10, 10, 10, 10, 10, 10, 10, 10, 10, 10,
                   10, 10, 10, 10, 10, 10, 10, 10, 10, 10,
                   10, 10, 10, 10, 10, 10, 10, 10, 10, 10,
                   10, 10, 10, 10, 10, 10, 10, 10, 10, 10,
                   10, 10, 10, 10, 10, 10, 10, 10, 10, 10,
                   10, 10, 10, 10, 10, 10, 10, 10, 10, 10,
                   10, 10, 10, 10, 10, 10, 10, 10, 10, 10,
                   10, 10, 10, 10, 10, 10, 10, 10, 10, 10,
                   10, 10, 10, 10, 10, 10, 10, 10, 10, 10,
                   10, 10, 10, 10, 10, 10, 10, 10, 10, 10,
                   10, 10, 10, 10, 10, 10, 10, 10, 10, 10,
                   10, 10, 10, 10, 10, 10, 10, 10, 10, 10,
                   10, 10, 10, 10, 10, 10, 10, 10, 10, 10,
                   10, 10, 10, 10, 10, 10, 10, 10, 10, 10,
                   10, 10, 10, 10, 21, 20, 22, 21, 20, 21,
                   20, 20, 21, 20, 20, 20, 20, 20, 20, 21,
                   21, 20, 21, 20, 21, 20, 20, 21, 20, 20,
                   20, 21, 10, 10, 10, 10, 10, 10, 10, 10,
                   10, 10, 10, 10, 10, 10, 10, 10, 10, 10,
                   10, 10, 10, 10, 10, 10, 10, 10, 10, 10,
                   10, 10, 10, 10, 10, 10, 10, 10, 10, 10,
                   10, 10, 10, 10, 10, 10, 10, 10, 10, 10,
                   10, 10, 10, 10, 10, 10, 10, 10, 10, 10,
                   10, 10, 10, 10, 10, 10, 10, 10, 10
                 };


        // 元号データ
        private string[] cwareki = { "大化", "白雉", "朱鳥", "大宝", "慶雲", "和銅", "霊亀", "養老", "神亀", "天平",
                       "天平感宝", "天平勝宝", "天平宝字", "天平神護", "神護景雲", "宝亀", "天応", "延暦", "大同", "弘仁",
                       "天長", "承和", "嘉祥", "仁寿", "斎衡", "天安", "貞観", "元慶", "仁和", "寛平",
                       "昌泰", "延喜", "延長", "承平", "天慶", "天暦", "天徳", "応和", "康保", "安和",
                       "天禄", "天延", "貞元", "天元", "永観", "寛和", "永延", "永祚", "正暦", "長徳",
                       "長保", "寛弘", "長和", "寛仁", "治安", "万寿", "長元", "長暦", "長久", "寛徳",
                       "永承", "天喜", "康平", "治暦", "延久", "承保", "承暦", "永保", "応徳", "寛治",
                       "嘉保", "永長", "承徳", "康和", "長治", "嘉承", "天仁", "天永", "永久", "元永",
                       "保安", "天治", "大治", "天承", "長承", "保延", "永治", "康治", "天養", "久安",
                       "仁平", "久寿", "保元", "平治", "永暦", "応保", "長寛", "永万", "仁安", "嘉応",
                       "承安", "安元", "治承", "養和", "寿永", "元暦", "文治", "建久", "正治", "建仁",
                       "元久", "建永", "承元", "建暦", "建保", "承久", "貞応", "元仁", "嘉禄", "安貞",
                       "寛喜", "貞永", "天福", "文暦", "嘉禎", "暦仁", "延応", "仁治", "寛元", "宝治",
                       "建長", "康元", "正嘉", "正元", "文応", "弘長", "文永", "建治", "弘安", "正応",
                       "永仁", "正安", "乾元", "嘉元", "徳治", "延慶", "応長", "正和", "文保", "元応",
                       "元亨", "正中", "嘉暦", "元徳", "元弘", "正慶", "建武", "延元", "暦応", "興国",
                       "康永", "貞和", "正平", "観応", "文和", "延文", "康安", "貞治", "応安", "建徳",
                       "文中", "永和", "天授", "康暦", "弘和", "永徳", "至徳", "元中", "嘉慶", "康応",
                       "明徳", "元中", "応永", "正長", "永享", "嘉吉", "文安", "宝徳", "享徳", "康正",
                       "長禄", "寛正", "文正", "応仁", "文明", "長享", "延徳", "明応", "文亀", "永正",
                       "大永", "享禄", "天文", "弘治", "永禄", "元亀", "天正", "文禄", "慶長", "元和",
                       "寛永", "正保", "慶安", "承応", "明暦", "万治", "寛文", "延宝", "天和", "貞享",
                       "元禄", "宝永", "正徳", "享保", "元文", "寛保", "延享", "寛延", "宝暦", "明和",
                       "安永", "天明", "寛政", "享和", "文化", "文政", "天保", "弘化", "嘉永", "安政",
                       "万延", "文久", "元治", "慶応", "明治", "大正", "昭和", "平成", "令和"
                     };
        // 元号カタカナ
        private string[] cwarekikana = { "タイカ", "ハクチ", "シュチョウ", "タイホウ", "キョウウン", "ワドウ", "レイキ", "ヨウロウ", "ジンキ", "テンピョウ",
                           "テンピョウカンホウ", "テンピョウショウホウ", "テンピョウホウジ", "テンピョウジンゴ", "ジンゴケイウン", "ホウキ", "テンオウ", "エンリャク", "ダイドウ", "コウニン",
                           "テンチョウ", "ジョウワ", "カジョウ", "ニンジュ", "サイコウ", "テンアン", "ジョウガン", "ガンギョウ", "ニンワ", "カンピョウ",
                           "ショウタイ", "エンギ", "エンチョウ", "ジョウヘイ", "テンギョウ", "テンリャク", "テントク", "オウワ", "コウホウ", "アンワ",
                           "テンロク", "テンエン", "ジョウゲン", "テンゲン", "エイカン", "カンワ", "エイエン", "エイソ", "ショウリャク", "チョウトク",
                           "チョウホウ", "カンコウ", "チョウワ", "カンニン", "ジアン", "マンジュ", "チョウゲン", "チョウリャク", "チョウキュウ", "カントク",
                           "エイジョウ", "テンギ", "コウヘイ", "ジリャク", "エンキュウ", "ジョウホウ", "ジョウリャク", "エイホウ", "オウトク", "カンジ",
                           "カホウ", "エイチョウ", "ジョウトク", "コウワ", "チョウジ", "カジョウ", "テンニン", "テンエイ", "エイキュウ", "ゲンエイ",
                           "ホウアン", "テンジ", "ダイジ", "テンジョウ", "チョウジョウ", "ホウエン", "エイジ", "コウジ", "テンヨウ", "キュウアン",
                           "ニンペイ", "キュウジュ", "ホウゲン", "ヘイジ", "エイリャク", "オウホウ", "チョウカン", "エイマン", "ニンアン", "カオウ",
                           "ジョウアン", "アンゲン", "ジジョウ", "ヨウワ", "ジュエイ", "ゲンリャク", "ブンジ", "ケンキュウ", "ショウジ", "ケンニン",
                           "ゲンキュウ", "ケンエイ", "ジョウゲン", "ケンリャク", "ケンホウ", "ジョウキュウ", "ジョウオウ", "ゲンニン", "カロク", "アンテイ",
                           "カンギ", "ジョウエイ", "テンフク", "ブンリャク", "カテイ", "リャクニン", "エンオウ", "ニンジ", "カンゲン", "ホウジ",
                           "ケンチョウ", "コウゲン", "ショウカ", "ショウゲン", "ブンオウ", "コウチョウ", "ブンエイ", "ケンジ", "コウアン", "ショウオウ",
                           "エイニン", "ショウアン", "ケンゲン", "カゲン", "トクジ", "エンキョウ", "オウチョウ", "ショウワ", "ブンホウ", "ゲンオウ",
                           "ゲンコウ", "ショウチュウ", "カリャク", "ゲントク", "ゲンコウ", "ショウケイ", "ケンム", "エンゲン", "リャクオウ", "コウコク",
                           "コウエイ", "ジョウワ", "ショウヘイ", "カンオウ", "ブンナ", "エンブン", "コウアン", "ジョウジ", "オウアン", "ケントク",
                           "ブンチュウ", "エイワ", "テンジュ", "コウリャク", "コウワ", "エイトク", "シトク", "ゲンチュウ", "カギョウ", "コウオウ",
                           "メイトク", "ゲンチュウ", "オウエイ", "ショウチョウ", "エイキョウ", "カキツ", "ブンアン", "ホウトク", "キョウトク", "コウショウ",
                           "チョウロク", "カンショウ", "ブンショウ", "オウニン", "ブンメイ", "チョウキョウ", "エントク", "メイオウ", "ブンキ", "エイショウ",
                           "ダイエイ", "キョウロク", "テンブン", "コウジ", "エイロク", "ゲンキ", "テンショウ", "ブンロク", "ケイチョウ", "ゲンワ",
                           "カンエイ", "ショウホウ", "ケイアン", "ジョウオウ", "メイリャク", "マンジ", "カンブン", "エンポウ", "テンナ", "ジョウキョウ",
                           "ゲンロク", "ホウエイ", "ショウトク", "キョウホウ", "ゲンブン", "カンホウ", "エンキョウ", "カンエン", "ホウリャク", "メイワ",
                           "アンエイ", "テンメイ", "カンセイ", "キョウワ", "ブンカ", "ブンセイ", "テンポウ", "コウカ", "カエイ", "アンセイ",
                           "マンエン", "ブンキュウ", "ゲンジ", "ケイオウ", "メイジ", "タイショウ", "ショウワ", "ヘイセイ", "レイワ"
                         };
    }
}
