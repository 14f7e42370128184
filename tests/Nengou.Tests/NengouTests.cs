/*
 * xUnit facts that pin down the expected behaviour of nengou. They check conversions from a
 * yyyymmdd integer, from a DateTime and from an era name, along with the first-year-end lookup
 * under sokyu and court selection through nanbokucyo. They also check boundary days and the
 * cleared state after input that has no era.
 */
using System;
using Xunit;

namespace Nengou.Tests
{
    public class NengouTests
    {
        // 西暦 yyyymmdd から和暦
        [Fact]
        public void seireki_gives_wareki_and_warekinen()
        {
            nengou nen = new nengou();
            // 20190430 is the last day expected under 平成, year 31, and the next day 20190501
            // starts 令和 year 1.
            nen.seireki = 20190430;
            Assert.Equal("平成", nen.wareki);
            Assert.Equal(31, nen.warekinen);
            Assert.Equal(new DateTime(2019, 4, 30), nen.seireki_d);

            nen.seireki = 20190501;
            Assert.Equal("令和", nen.wareki);
            Assert.Equal(1, nen.warekinen);

            // seireki_henkan returns warekinen and sets wareki as well, so 19261225 gives year 1
            // of 昭和.
            Assert.Equal(1, nen.seireki_henkan(19261225));
            Assert.Equal("昭和", nen.wareki);
        }

        // DateTime から和暦
        [Fact]
        public void seireki_d_gives_wareki_and_seireki()
        {
            nengou nen = new nengou();
            nen.seireki_d = new DateTime(1912, 7, 30);
            Assert.Equal("大正", nen.wareki);
            Assert.Equal(1, nen.warekinen);
            Assert.Equal(19120730, nen.seireki);
        }

        // 元号から開始日
        [Fact]
        public void wareki_gives_start_date()
        {
            nengou nen = new nengou();
            // Setting an era name makes seireki read back that era's first day as yyyymmdd, here
            // 18680908.
            nen.wareki = "明治";
            Assert.Equal(18680908, nen.seireki);
            Assert.Equal(new DateTime(1868, 9, 8), nen.seireki_d);
            Assert.Equal(18650407, nen.wareki_henkan("慶応"));
            Assert.Equal(12350919, nen.wareki_henkan("嘉禎"));
        }

        // 元号から開始年の年末
        [Fact]
        public void sokyu_gives_end_of_first_year()
        {
            nengou nen = new nengou();
            nen.sokyu = true;
            // With sokyu on, the result is December 31 of the era's first year, so 平成 starting in
            // 1989 gives 19891231.
            Assert.Equal(19891231, nen.wareki_henkan("平成"));
        }

        // 南北朝
        [Fact]
        public void nanbokucyo_selects_court()
        {
            nengou nen = new nengou();
            nen.nanbokucyo = 0;
            // The same day 13370101 is expected to read 建武 year 4 under court 0 and 延元 year 2
            // under court 1.
            nen.seireki = 13370101;
            Assert.Equal("建武", nen.wareki);
            Assert.Equal(4, nen.warekinen);

            nen.nanbokucyo = 1;
            nen.seireki = 13370101;
            Assert.Equal("延元", nen.wareki);
            Assert.Equal(2, nen.warekinen);
        }

        // 元号カタカナ
        [Fact]
        public void wareki_kana_gives_reading()
        {
            nengou nen = new nengou();
            nen.seireki = 19890108;
            Assert.Equal("ヘイセイ", nen.wareki_kana);
        }

        [Fact]
        public void era_changes_on_its_first_day()
        {
            nengou nen = new nengou();
            nen.seireki = 19890107;
            Assert.Equal("昭和", nen.wareki);
            Assert.Equal(64, nen.warekinen);

            nen.seireki = 19890108;
            Assert.Equal("平成", nen.wareki);
            Assert.Equal(1, nen.warekinen);
        }

        [Fact]
        public void dates_out_of_range_give_no_era()
        {
            nengou nen = new nengou();
            // 6450600 is the lowest value expected to convert and 21991231 the highest, giving
            // year 181, while 6450599 and 22000000 just outside them give 0.
            Assert.Equal(1, nen.seireki_henkan(6450600));
            Assert.Equal("大化", nen.wareki);
            Assert.Equal(181, nen.seireki_henkan(21991231));

            foreach (Int32 iy4mmdd in new Int32[] { 6450599, 22000000 })
            {
                // Loading a valid date before each bad value checks that a failed conversion
                // clears wareki, warekinen and wareki_kana rather than leaving the earlier result.
                nen.seireki = 20190430;
                Assert.Equal(0, nen.seireki_henkan(iy4mmdd));
                Assert.Equal(0, nen.warekinen);
                Assert.Equal("", nen.wareki);
                Assert.Equal("", nen.wareki_kana);
            }
        }

        [Fact]
        public void unknown_wareki_gives_zero()
        {
            nengou nen = new nengou();
            nen.wareki = "平成";
            // An unknown name is expected to return 0 and to clear seireki, wareki and wareki_kana
            // set by the earlier valid name.
            Assert.Equal(0, nen.wareki_henkan("平安"));
            Assert.Equal(0, nen.seireki);
            Assert.Equal("", nen.wareki);
            Assert.Equal("", nen.wareki_kana);
        }

        [Fact]
        public void nanbokucyo_ignores_other_values()
        {
            nengou nen = new nengou();
            nen.nanbokucyo = 1;
            // Values other than 0 and 1 are expected to be ignored, leaving the earlier 1 in
            // place.
            nen.nanbokucyo = 2;
            Assert.Equal(1, nen.nanbokucyo);
            nen.seireki = 13370101;
            Assert.Equal("延元", nen.wareki);
        }

        [Fact]
        public void court_wareki_switches_nanbokucyo()
        {
            nengou nen = new nengou();
            // Setting a court-specific name is expected to switch nanbokucyo, so a later date in
            // the overlap reads under that court: 延元 keeps 延元, and 暦応 turns the same day into 建武.
            nen.wareki = "延元";
            nen.seireki = 13370101;
            Assert.Equal("延元", nen.wareki);

            nen.wareki = "暦応";
            nen.seireki = 13370101;
            Assert.Equal("建武", nen.wareki);
        }
    }
}
