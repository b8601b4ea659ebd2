/*
 * Drives the garage screens through their button scripts. Each test seeds PlayerPrefs, builds
 * buttons with Button, calls Play to wire them and run a first frame, then clicks and reads back
 * GUI texts, active flags and saved keys. Showroom, inventory, selling, upgrades and paint each
 * build their pieces through Scenes, mostly around the three cars of Scenes.Cars. Per-car keys
 * append the car index to a GC key, so GC.HaveCar + 2 is car 2's ownership flag.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using Btn = GarageButtons.GarageUIBtn;

public class GarageTests : SceneTest
{
    /// <summary>
    /// The object is named after its kind, so several kinds can sit in one scene without clashing.
    /// </summary>
    static GarageButtons Garage(Btn kind)
    {
        return Button<GarageButtons>(kind.ToString(), b => b.btns = kind);
    }

    [Fact]
    public void GarageButtonsSwitchTheirWindows()
    {
        foreach (Btn kind in new[] { Btn.ShowRoom, Btn.Inventory, Btn.Upgrade, Btn.Cutome, Btn.SetNotActive, Btn.Sell, Btn.SetActive, Btn.Next })
        {
            GarageButtons button = Garage(kind);
            // Each kind starts from a known state: the other window hidden, and the owned window
            // shown except for SetActive, which is expected to show it.
            button.otherWindow.SetActive(false);
            button.windowOwned.SetActive(kind != Btn.SetActive);
            Play();
            Click(button);
            // Right after the click only Sell and SetActive leave the owned window showing. The
            // other window opens at once for every kind but SetActive and Next.
            Assert.Equal(kind == Btn.Sell || kind == Btn.SetActive, button.windowOwned.activeSelf);
            Assert.Equal(kind != Btn.SetActive && kind != Btn.Next, button.otherWindow.activeSelf);
            Engine.Run(0.5f);
            // Half a second later Next has opened the other window too, so its switch comes after
            // a delay; SetActive still has not opened it.
            Assert.Equal(kind != Btn.SetActive, button.otherWindow.activeSelf);
        }
    }

    [Fact]
    public void GarageButtonsShowLoadingAndLoadTheirLevelsOrOpenPages()
    {
        foreach (var (kind, level) in new[] { (Btn.Main, "Home"), (Btn.SelectLevel, "LevelSelect"), (Btn.Garage, "Garage") })
        {
            GarageButtons button = Garage(kind);
            button.loadingWindow.SetActive(false);
            Play();
            Click(button);
            // The named level is loaded by the time the click's frame ends, and the loading window
            // is left showing.
            Assert.Equal(level, Application.loadedLevelName);
            Assert.True(button.loadingWindow.activeSelf);
        }
        foreach (Btn kind in new[] { Btn.GameA, Btn.GameB, Btn.GameC })
            Click(Garage(kind));
        // Splitting the log on the store prefix and subtracting one counts its occurrences, so
        // each of the three game buttons must open exactly one store page.
        Assert.Equal(3, log.ToString().Split("OpenURL https://play.google.com/store/apps/details?id=").Length - 1);
    }

    // The showroom with its Next, Back and Buy arrows, wired.
    static ShowRoomArrow[] Showroom(out ShowRoomManager showRoom, out CarInfo info)
    {
        // The local copy exists because C# lambdas can't capture out parameters, and the arrow
        // setup below needs the manager.
        ShowRoomManager manager = showRoom = Scenes.Add<ShowRoomManager>("ShowRoom");
        info = showRoom.carInfo = Scenes.Cars();
        // Arrow i gets CarSelect value i; the tests click index 0 for Next, 1 for Back and 2 for
        // Buy.
        ShowRoomArrow[] arrows = Enumerable.Range(0, 3).Select(i => Button<ShowRoomArrow>("Arrow" + i, b => { b.Btn = (ShowRoomArrow.CarSelect)i; b.showRoom = manager; })).ToArray();
        Play();
        return arrows;
    }

    [Fact]
    public void ShowroomBrowsesAndBuysCarsWithEnoughDollars()
    {
        PlayerPrefs.SetInt(GC.TotalDollars, 2000);
        ShowRoomArrow[] arrows = Showroom(out ShowRoomManager showRoom, out CarInfo info);
        // With 2000 dollars and only the default car, Next moves from car 0 to car 1, priced 1500,
        // and shows it locked with a Buy button.
        Click(arrows[0]);
        Assert.Equal(new[] { "1500", "Muscle", "70%", "72%" }, Texts(showRoom.carPrice, info.carName, info.acceleration, info.topSpeed));
        Assert.True(showRoom.lockGui.activeSelf && showRoom.buyBtn.activeSelf && info.cars[1].activeSelf);
        Click(arrows[2]);
        // Buying car 1 leaves 2000 − 1500 = 500 dollars, marks car 1 as owned and makes it
        // current.
        Assert.Equal(new[] { 500, 1, 1 }, new[] { PlayerPrefs.GetInt(GC.TotalDollars), PlayerPrefs.GetInt(GC.HaveCar + 1), PlayerPrefs.GetInt(GC.CurrentCar) });
        Assert.Equal("500", showRoom.totalDollarsText.text);
        Assert.False(showRoom.lockGui.activeSelf || showRoom.buyBtn.activeSelf);
        Click(arrows[0]);
        Click(arrows[2]);
        // Car 2 costs 4000, more than the 500 left, so Buy changes nothing: no flag is saved, the
        // current car stays 1 and the lock stays up.
        Assert.Equal(new[] { 500, 0, 1 }, new[] { PlayerPrefs.GetInt(GC.TotalDollars), PlayerPrefs.GetInt(GC.HaveCar + 2), PlayerPrefs.GetInt(GC.CurrentCar) });
        Assert.True(showRoom.lockGui.activeSelf);
        Click(arrows[1]);
        // Back returns to car 1, now owned, so car 2 is hidden and no lock shows.
        Assert.Equal("Muscle", info.carName.text);
        Assert.False(info.cars[2].activeSelf || showRoom.lockGui.activeSelf);
    }

    [Fact]
    public void ShowroomBrowsesFromTheCurrentCar()
    {
        PlayerPrefs.SetInt(GC.HaveCar + 1, 1);
        PlayerPrefs.SetInt(GC.CurrentCar, 1);
        ShowRoomArrow[] arrows = Showroom(out ShowRoomManager showRoom, out CarInfo info);
        // Browsing starts from the saved current car 1, so Back lands on car 0, which is saved as
        // current as well.
        Click(arrows[1]);
        Assert.Equal(new[] { "Street", "60%", "60%", "55%" }, Texts(info.carName, info.acceleration, info.topSpeed, info.handling));
        Assert.Equal(0, PlayerPrefs.GetInt(GC.CurrentCar));
        Click(arrows[0]);
        // Two Nexts from car 0 reach car 2, which is not owned, so its price of 4000 and the lock
        // show.
        Click(arrows[0]);
        Assert.Equal(new[] { "4000", "Super" }, Texts(showRoom.carPrice, info.carName));
        Assert.True(showRoom.lockGui.activeSelf && info.cars[2].activeSelf);
    }

    [Fact]
    public void InventoryMovesAmongOwnedCarsOnly()
    {
        PlayerPrefs.SetInt(GC.HaveCar + 2, 1);
        InventoryManager inventory = Scenes.Add<InventoryManager>("Inventory");
        CarInfo info = inventory.carInfo = Scenes.Cars();
        InventoryArrow next = Button<InventoryArrow>("Next", b => b.inventory = inventory);
        InventoryArrow back = Button<InventoryArrow>("Back", b => { b.inventory = inventory; b.Btn = InventoryArrow.CarSelect.Back; });
        Play();
        // Two Nexts leave car 2 current, and only its model is shown.
        Click(next);
        Click(next);
        Assert.Equal(2, PlayerPrefs.GetInt(GC.CurrentCar));
        Assert.Equal(new[] { "Super", "85%" }, Texts(info.carName, info.topSpeed));
        Assert.Equal(new[] { false, false, true }, info.cars.Select(c => c.activeSelf));
        // Car 1 is not owned, so Back from car 2 skips it and lands on car 0.
        Click(back);
        Assert.Equal(0, PlayerPrefs.GetInt(GC.CurrentCar));
        Assert.Equal(new[] { true, false, false }, info.cars.Select(c => c.activeSelf));
    }

    [Fact]
    public void SellingGivesTheCarsPriceInCoinsExceptForCarZero()
    {
        PlayerPrefs.SetInt(GC.TotalCoins, 100);
        PlayerPrefs.SetInt(GC.HaveCar + 2, 1);
        PlayerPrefs.SetInt(GC.CurrentCar, 2);
        CarInfo info = Scenes.Cars();
        GameObject window = Scenes.Obj("SellWindow");
        // A factory for sell buttons that share one CarInfo, window and price list; the current
        // car's price is read from carPrices by its index.
        System.Func<CarSellGui.SellGUI, CarSellGui> sell = kind => Button<CarSellGui>(kind.ToString(), b => { b.sell = kind; b.carInfo = info; b.sellWindow = window; b.carPrices = new[] { 0, 750, 2000 }; });
        CarSellGui cancel = sell(CarSellGui.SellGUI.Cancel), ok = sell(CarSellGui.SellGUI.OK);
        Play();
        // On Play the OK button already shows car 2's price, 2000, and the selling prompt.
        Assert.Equal(new[] { "2000", "Do you want to sell this car?" }, Texts(ok.priceOfCarText, ok.infoText));
        Click(cancel);
        // Cancel closes the sell window and pays nothing.
        Assert.False(window.activeSelf);
        Assert.Equal(100, PlayerPrefs.GetInt(GC.TotalCoins));
        Click(ok);
        // OK adds 2000 to the 100 coins for 2100, clears car 2's ownership and falls back to car 0
        // as current.
        Assert.Equal(new[] { 2100, 0, 0 }, new[] { PlayerPrefs.GetInt(GC.TotalCoins), PlayerPrefs.GetInt(GC.CurrentCar), PlayerPrefs.GetInt(GC.HaveCar + 2) });
        Assert.Equal("2100", ok.coinText.text);
        Assert.Equal(new[] { true, false, false }, info.cars.Select(c => c.activeSelf));
        ok = sell(CarSellGui.SellGUI.OK);
        Play();
        // A fresh OK button now faces car 0, which can't be sold: the prompt changes, the coin
        // display hides and a click pays nothing.
        Assert.Equal("You Can't sell this car!", ok.infoText.text);
        Assert.False(ok.coinsGUI.activeSelf);
        Click(ok);
        Assert.Equal(2100, PlayerPrefs.GetInt(GC.TotalCoins));
    }

    [Fact]
    public void UpgradesCostTheirLevelsPriceOnceAndRaiseTheStatByFive()
    {
        PlayerPrefs.SetInt(GC.TotalCoins, 700);
        CarInfo info = Scenes.Cars();
        // Builds an upgrade button for a level (0–2) and a stat type; the text checks below show
        // type 0 as acceleration, 1 as top speed and 2 as handling.
        System.Func<int, int, UpgradeCarGui> upgrade = (level, type) => Button<UpgradeCarGui>("Upgrade", b =>
        {
            b.level = (UpgradeCarGui.UpgradeLevel)level;
            b.upgradeType = (UpgradeCarGui.UpgradeType)type;
            b.carInfo = info;
            b.level_texture_act = new[] { new Texture2D(), new Texture2D(), new Texture2D() };
            b.level_texture_dis = new[] { new Texture2D(), new Texture2D(), new Texture2D() };
        });
        UpgradeCarGui[] bought = { upgrade(0, 0), upgrade(1, 1), upgrade(2, 2) };
        UpgradeCarGui poor = upgrade(0, 1);
        Play();
        // Each bought button is clicked twice and the poor one last. The second clicks must cost
        // nothing, and the three first clicks spend all 700 coins, so the poor click can't be
        // paid.
        foreach (UpgradeCarGui button in bought.Concat(bought).Append(poor))
            Click(button);
        // Car 0's 60, 60 and 55 each rose by exactly 5 once; top speed did not reach 70, so the
        // poor upgrade was refused.
        Assert.Equal(new[] { "65%", "65%", "60%", "0" }, Texts(info.acceleration, info.topSpeed, info.handling, poor.coinText));
        Assert.Equal(0, PlayerPrefs.GetInt(GC.TotalCoins));
        // A bought level shows its active texture, and the unaffordable one its disabled texture.
        Assert.Same(bought[2].level_texture_act[2], bought[2].guiTexture.texture);
        Assert.Same(poor.level_texture_dis[0], poor.guiTexture.texture);
    }

    [Fact]
    public void UpgradeTabsShowOneMenu()
    {
        UpgradeLevelTypes speed = Button<UpgradeLevelTypes>("Speed", b => b.Btn = UpgradeLevelTypes.UpgradeLevelType.Speed);
        Play();
        Click(speed);
        // Choosing Speed shows the speed menu and hides the other two.
        Assert.Equal(new[] { false, true, false }, new[] { speed.AccMenu, speed.SpeedMenu, speed.HandMenu }.Select(m => m.activeSelf));
    }

    static ColorManager Paint()
    {
        // Five shades of red to choose from, and three cars, each with its body material first,
        // glass second and a white default colour.
        ColorManager manager = Scenes.Add<ColorManager>("ColorManager");
        manager.colors = Enumerable.Range(0, 5).Select(i => new Color(i / 5f, 0, 0)).ToArray();
        manager._gameObject = Scenes.Objs("Car", 3).Select(car =>
        {
            car.AddComponent<Renderer>().materials = new[] { new Material("car_body"), new Material("glass") };
            DefaulColor defaultColor = car.AddComponent<DefaulColor>();
            defaultColor.defautColor = new Color(1, 1, 1);
            defaultColor.colorManager = manager;
            return car.transform;
        }).ToArray();
        return manager;
    }

    static Color Body(ColorManager manager)
    {
        // Car 1 is the one the paint test makes current.
        return manager._gameObject[1].GetComponent<Renderer>().materials[0].color;
    }

    [Fact]
    public void PaintButtonsColourTheCurrentCarsBodyAndTheChoiceComesBack()
    {
        PlayerPrefs.SetInt(GC.CurrentCar, 1);
        foreach (ChangeColor.CarSelect choice in new[] { ChangeColor.CarSelect.ColorC, ChangeColor.CarSelect.Default })
        {
            ColorManager manager = Paint();
            ChangeColor button = Button<ChangeColor>("Paint", b => { b.Btn = choice; b.colorManger = manager; });
            Play();
            Click(button);
            Color chosen = Body(manager);
            // ColorC is expected to paint colors[2], and Default the car's white default.
            Assert.Equal(choice == ChangeColor.CarSelect.Default ? new Color(1, 1, 1) : manager.colors[2], chosen);
            // Only the body is painted; the glass keeps default(Color).
            Assert.Equal(new Color(), manager._gameObject[1].GetComponent<Renderer>().materials[1].color);
            Engine.Open("Garage");
            manager = Paint();
            Play();
            // Rebuilding the garage must reapply the chosen colour, so the choice outlives the
            // scene it was made in.
            Assert.Equal(chosen, Body(manager));
        }
    }
}
