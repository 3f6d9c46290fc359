/*
 * Drives the example through command scripts and checks its printed trace with a regular
 * expression, so a case passes only if the expected lines appear in the given order. A fresh
 * process means PlayerPrefs, coins and unlocks start empty each time.
 */
using System.Diagnostics;
using Xunit;

// Each case: the example's input ('|' a new line) in a new process, a pattern its output holds.
public class PlayTests
{
    /// <summary>
    /// Chooses head 0, drops both wheels and the body onto their points, then waits a second; the
    /// cases expect game scene output after it.
    /// </summary>
    const string Assemble = "click BtnTruck0|drag Wheel1 WheelPoint1|drag Wheel2 WheelPoint2|drag Body BodyPoint|wait 1|";
    const string Station = Assemble + "touch Station1 Truck0|";
    const string Mission = Assemble + "touch Finish Truck0|click BtnNext|";
    /// <summary>
    /// In the warehouse case Goods1(Clone) is still expected at its port after six of these touches
    /// and gone after the seventh.
    /// </summary>
    const string Goods2 = "touch WareHouse Goods2(Clone)|";

    /// <summary>
    /// One mission is expected to pay 5 coins; BtnByCoin is expected to become interactable only
    /// after six missions (30), and buying leaves 0.
    /// </summary>
    [Theory]
    [InlineData("show TxtCoin|" + Mission + "wait 0.1|show TxtCoin", @"(?s)text=0\n.*scene Lobby\nTxtCoin \S+ text=5")]
    [InlineData("click BtnTruck1|click BtnByFree|show Lock1|click BtnTruck1|show Assembly", @"ad video\nLock1 none\nAssembly ")]
    [InlineData("click BtnTruck1|show BtnByCoin|" + Mission + Mission + Mission + Mission + Mission + Mission
        + "click BtnTruck1|show BtnByCoin|click BtnByCoin|show Lock1|wait 0.1|show TxtCoin",
        @"(?s)=False\n.*BtnByCoin \S+ interactable=True\nLock1 none\nTxtCoin \S+ text=0")]
    [InlineData("click BtnTruck0|show SelectTruck|drag Wheel1 Assembly|drag Body BodyPoint|drag Body BodyPoint|drag Wheel1 WheelPoint1|wait 1|"
        + "show WheelPoint1|drag Wheel2 WheelPoint2|wait 1", @"^scene Lobby\nSelectTruck none\n(sound dianhan\n){2}\S+ \S+ alpha=1\nsound dianhan\nscene Game")]
    [InlineData(Assemble + "show Truck1|show Truck0|show Camera|show Day|show Night|show Map0|show Map1",
        @"music bgm\nsound selectHead\nTruck1 none\nTruck0 5,1,0 .*\nCamera 5,1,-10\n(Day none\nNight \d|Day \d.*\nNight n).*\n(Map0 none\nMap1 \d|Map0 \d.*\nMap1 n)")]
    [InlineData(Assemble + "key Escape", @"ad native\nscene Lobby")]
    [InlineData(Assemble + "touch Star1 StarCollider|show Star1|show Explosion(Clone)|wait 0.5|show Explosion(Clone)",
        @"touchStar\nStar1 none\nExplosion\(Clone\) 10,0,0\n\S+ none")]
    [InlineData(Assemble + "click BtnLoad11|touch Station1 Truck0|show Truck0|show BtnLoad12|show BtnTurnOn1|wait 1|show BtnTurnOn1",
        @"selectHead\nTruck0 \S+ constraints=FreezePosition motor=0\n\S+ \S+ interactable=True\nBtnTurnOn1 none\nBtnTurnOn1 ")]
    [InlineData(Station + "click BtnLoad11|click BtnLoad12|show Goods1(Clone)|show Goods2(Clone)|touch WareHouse Goods1(Clone)|"
        + Goods2 + Goods2 + Goods2 + Goods2 + Goods2 + Goods2 + "show Goods1(Clone)|" + Goods2 + "show Goods1(Clone)",
        @"fallFood\nsound fallFood\n\S+ 1,1,0\n\S+ 1,2,0\n\S+ 1,1,0\n\S+ none")]
    [InlineData(Station + "wait 1|click BtnTurnOn1|show BtnTurnOn1|show Truck0|show Supply2",
        @"selectHead\nBtnTurnOn1 none\nTruck0 \S+ constraints=None motor=0\nSupply2 ")]
    [InlineData(Assemble + "touch Finish Truck0|show DialogComplete|show TxtReward",
        @"ad insert\nDialogComplete \S+\nTxtReward \S+ text=5")]
    public void Plays(string input, string pattern)
    {
        // example.dll is found by its bare name, so it must be in the test's working directory.
        var play = Process.Start(new ProcessStartInfo("dotnet", "example.dll")
        {
            RedirectStandardInput = true,
            RedirectStandardOutput = true
        });
        // Closing the input makes the example's ReadLine return null, which ends its loop, so
        // ReadToEnd returns once the process exits.
        play.StandardInput.Write(input.Replace('|', '\n'));
        play.StandardInput.Close();
        // The pattern may match anywhere in the output; only the part-drop case anchors to the
        // start with ^.
        Assert.Matches(pattern, play.StandardOutput.ReadToEnd());
    }
}
