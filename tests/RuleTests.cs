/*
 * Checks single rules on levels built on the spot: Play.Open replaces a level's data with a type
 * (the column count, two to eight), the animals' numbers and a divisor flag, and loads the
 * matching scene. Each test then drags animals and waits, and reads back the columns' children,
 * the pan texts and whether Gameover appears.
 */
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules the jobs rest on: the columns animals drop into, the pans' totals and formulas, and when a
/// level ends.
/// </summary>
public class RuleTests : Play
{
    // The child of AmimalsParents that an animal dropped at the point lands in; -1 is back home in the tray.
    [Theory]
    [InlineData("2", "-0.1 0", 0)]
    [InlineData("2", "0.1 0", 1)]
    [InlineData("2", "0 0", -1)]
    [InlineData("2", "-1 -2", -1)]
    [InlineData("4", "-5.2 0", 1)]
    [InlineData("4", "-5.3 0", 0)]
    [InlineData("4", "5.2 0", 3)]
    [InlineData("4", "5.3 0", 2)]
    [InlineData("4", "0 0", -1)]
    [InlineData("4", "1 -2", -1)]
    [InlineData("6", "-2.3 0", 2)]
    [InlineData("6", "-2.4 0", 1)]
    [InlineData("6", "-5.4 0", 0)]
    [InlineData("6", "2.3 0", 5)]
    [InlineData("6", "2.4 0", 4)]
    [InlineData("6", "5.4 0", 3)]
    [InlineData("6", "0 0", -1)]
    [InlineData("6", "1 -2", -1)]
    [InlineData("8", "-1.9 0", 3)]
    [InlineData("8", "-2 0", 2)]
    [InlineData("8", "-4 0", 1)]
    [InlineData("8", "-6 0", 0)]
    [InlineData("8", "1.9 0", 7)]
    [InlineData("8", "2 0", 6)]
    [InlineData("8", "4 0", 5)]
    [InlineData("8", "6 0", 4)]
    [InlineData("8", "0 0", -1)]
    [InlineData("8", "1 -2", -1)]
    public void AnimalDropsIntoTheColumnUnderIt(string type, string point, int column)
    {
        // Animal1 weighs 5; for four columns the border between column 0 and 1 lies between x −5.3
        // and −5.2, and x 0 or y −2 falls outside every pan.
        Open(0, type, "5");
        Do("drag Animal1 " + point);
        var columns = Enumerable.Range(0, int.Parse(type)).Select(i => Find("Slot" + i).transform.childCount);
        Assert.Equal(Enumerable.Range(0, int.Parse(type)).Select(i => i == column ? 1 : 0), columns);
        // A landed animal rests at y 1.074; one sent home returns to the tray's y −4.
        Assert.Equal(column < 0 ? -4f : 1.074f, Find("Animal1").transform.localPosition.y);
    }

    // Drops are "animal:x", in order, so later animals stack on earlier ones.
    [Theory]
    [InlineData("8", "0", "3,1,2", "1:-7 2:-1 3:-1", "15", "3×4+(1+2)×1")]
    [InlineData("4", "1", "0.2,4,6,2", "1:-2 2:-2 3:-2", "5", "((4+6)÷2)×1")]
    [InlineData("4", "1", "0.2,4,6,2", "4:-2 1:-2 2:-2 3:-2", "7", "(((4+6)÷2)+2)×1")]
    [InlineData("4", "1", "0.2,4,6,2", "2:-2 3:-2 1:-2", "10", "(4+6)×1")]
    [InlineData("2", "1", "0.2,6,4", "3:-1 1:-1 2:-1", "7", "6÷2+4")]
    [InlineData("2", "1", "0.3,4,6", "1:-1 2:-1 3:-1", "≈3.33", "(4+6)÷3")]
    public void PanShowsItsTotalAndFormula(string type, string ischu, string num, string drops, string total, string formula)
    {
        // Row one: columns 0 and 3 of eight have arms 4 and 1, so 3×4 + (1+2)×1 = 15. With the
        // flag set, 0.2 is a divisor 2 that divides the animals stacked above it; laid last, with
        // nothing above, it is left out of (4+6)×1 = 10.
        Open(0, type, num, ischu);
        foreach (var drop in drops.Split(' ').Select(d => d.Split(':')))
        {
            Do("drag Animal" + drop[0] + " " + drop[1] + " 0");
        }
        Assert.Equal(total, TextOf("Lefttext"));
        Assert.Equal(formula, TextOf("AllnumberLeft"));
    }

    [Fact]
    public void BalanceWithAnimalsLeftInTheTrayDoesNotWin()
    {
        Open(0, "2", "2,2,1");
        // The pans balance 2 = 2, but Animal3 is still in the tray.
        Do("drag Animal1 -1 0", "drag Animal2 1 0", "wait 1.2");
        Assert.Equal("=", SpriteOf("BigOrSmall"));
        Assert.Null(Find("Gameover"));
        // No Gameover followed, so Animal3 can still be dragged and Do returns no refusal.
        Assert.Empty(Do("drag Animal3 -1 0"));
    }

    // On a device whose decimal separator is a comma: level 5 as 4 = (5+3)÷2, and level 55 as
    // (9+(15+13)÷3)×3 = 13×3+16×1, whose float total misses 55 by a rounding step.
    [Theory]
    [InlineData(4, "3:-4 1:4 2:4 4:4")]
    [InlineData(54, "3:-5.4 1:-5.4 2:-5.4 5:-5.4 6:5.4 4:2.3")]
    public void BalancedDivisionLevelWins(int index, string drops)
    {
        var culture = CultureInfo.CurrentCulture;
        var comma = (CultureInfo)CultureInfo.InvariantCulture.Clone();
        comma.NumberFormat.NumberDecimalSeparator = ",";
        comma.NumberFormat.NumberGroupSeparator = ".";
        // The comma culture is set before the level loads and restored in finally, so later tests
        // run under the original culture.
        CultureInfo.CurrentCulture = comma;
        try
        {
            // Without num the level keeps its own data.
            Open(index);
            Do(drops.Split(' ').Select(drop => "drag Animal" + drop.Replace(":", " ") + " 0").Append("wait 1").ToArray());
            Assert.NotNull(Find("Gameover"));
        }
        finally
        {
            CultureInfo.CurrentCulture = culture;
        }
    }

    [Theory]
    [InlineData(19)]
    [InlineData(39)]
    [InlineData(59)]
    public void NextLevelAfterAThemesLastLevelOpensTheLevelList(int index)
    {
        // Indexes 19, 39 and 59 are the last levels of themes 0, 1 and 2.
        Open(index, "2", "1,1");
        Do("drag Animal1 -1 0", "drag Animal2 1 0", "wait 1", "click NextLevel");
        Assert.NotNull(Find("LevParent"));
        // NextLevel after a theme's last level returns to the list and leaves IndexDate unchanged.
        Assert.Equal(index, GameManager.IndexDate);
    }
}
