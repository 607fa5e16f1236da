/*
 * Plays each airport mini-game scene in the test host and follows one whole round, from setup to
 * the scene load that its Next button requests. Each test builds the scene's objects by hand and
 * wires them into the manager's public fields. Where a manager reads choices made on an earlier
 * screen, the test stubs that screen's static instance. The host then steps frames, advances time,
 * clicks, drags and sends messages. The assertions follow the scene in order, so each one depends
 * on every step before it, and every test ends by checking the recorded loads and calling
 * NoErrors.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class AirportTests : Play
{
    /// <summary>
    /// Deactivates the object and returns it, so a creation call can be wrapped inline.
    /// </summary>
    static GameObject Off(GameObject g) { g.SetActive(false); return g; }
    /// <summary>
    /// Builds n sprites named name0, name1 and so on. The tests compare them by reference with
    /// Assert.Same, so only their identity matters.
    /// </summary>
    static List<Sprite> Arts(string name, int n) { return Enumerable.Range(0, n).Select(i => Art(name + i)).ToList(); }
    /// <summary>
    /// Each character starts inactive at (-6, -1) with a sprite renderer and an animator, and the
    /// manager decides which one to show.
    /// </summary>
    static List<GameObject> People(int n) { return Enumerable.Range(0, n).Select(i => Off(Obj("char" + i, -6, -1, null, typeof(SpriteRenderer), typeof(Animator)))).ToList(); }
    static Text Label(string name, GameObject parent = null) { return Obj(name, parent: parent, components: typeof(Text)).GetComponent<Text>(); }
    static InputField Field(string name, GameObject parent = null) { return Obj(name, parent: parent, components: typeof(InputField)).GetComponent<InputField>(); }
    /// <summary>
    /// Creates the HintBox image, which the hint assertions later find by name, and returns the
    /// separate HintText label that gets wired into the manager.
    /// </summary>
    static Text Hint() { Obj("HintBox", components: typeof(Image)); return Label("HintText"); }
    /// <summary>
    /// Expects a BoxCollider already on the object; GetComponent would return null without one.
    /// </summary>
    static GameObject Trigger(GameObject g) { g.GetComponent<BoxCollider>().isTrigger = true; return g; }
    /// <summary>
    /// Sprite renderer of the i-th child, used for the slots that the scripts fill, such as LCD,
    /// machine and passport slots.
    /// </summary>
    static SpriteRenderer Child(GameObject g, int i) { return g.transform.GetChild(i).GetComponent<SpriteRenderer>(); }
    /// <summary>
    /// Compares x and y to two decimal places; z is not checked.
    /// </summary>
    static void Near(float x, float y, GameObject g) { Assert.Equal(x, g.transform.position.x, 2); Assert.Equal(y, g.transform.position.y, 2); }
    // What an earlier screen left: its scene is gone, but its static instance still holds the choices made there.
    static T Earlier<T>() where T : Component { return Host.Template(typeof(T).Name).AddComponent<T>(); }

    // A parent with n children in a row; their sprites stay hidden until a script shows them.
    static GameObject Kids(string name, float x, float y, int n, params Type[] components)
    {
        GameObject parent = Obj(name, x, y);
        // Each child sits 1.5 units right of the one before it, so Kids("LCD", -6, 4, 4) places
        // children at x -6, -4.5, -3 and -1.5. Children without a SpriteRenderer, such as Text
        // ones, are left untouched.
        for (int i = 0; i < n; i++) { SpriteRenderer r = Obj(name + i, x + 1.5f * i, y, parent, components).GetComponent<SpriteRenderer>(); if (r != null) r.enabled = false; }
        return parent;
    }

    static GameObject Press(GameObject g, GameObject target, string message, bool on)
    {
        // Adds a BoxCollider only when one is missing, so objects that already have one keep it.
        if (g.GetComponent<BoxCollider>() == null) g.AddComponent<BoxCollider>();
        tk2dButton b = g.AddComponent<tk2dButton>();
        // The button sends messageName to targetObject. Passing false starts it disabled, which
        // lets a test check that the scene turns it on.
        b.targetObject = target; b.messageName = message; b.enabled = on;
        return g;
    }

    [Fact]
    public void SecurityScansTheCharacterThenTheBagWhoseThreeBannedItemsGoInTheBin()
    {
        // Loads collects the scene names that get requested; the test checks them at the end.
        List<string> loads = Loads();
        GameObject scene = Obj("EntranceManager");
        EntranceManager m = scene.AddComponent<EntranceManager>();
        // Characters and bags are matched by index, and the manager shows the pair at
        // CharRandIndex.
        m.Charcters = People(6);
        m.Bags = Enumerable.Range(0, 6).Select(i => Off(Sprite("bag" + i, -6, 0))).ToList();
        // LuggageRands starts empty. The manager fills it with three distinct indexes into the
        // five detected and item sprites.
        m.DetectedLuggage = Arts("detected", 5); m.ItemsShown = Arts("item", 5); m.LuggageRands = new List<int>();
        m.CheckingM = Art("checking"); m.ClearM = Art("clear"); m.DetectL = Art("banned");
        m.OnBt = Press(Sprite("OnBt", 6, 3), scene, "OnbtClick", true);
        m.Door1 = Obj("Door1", -2); m.Door2 = Obj("Door2", 2);
        m.CheckMachine = Kids("CheckMachine", 2, 3, 4, typeof(SpriteRenderer), typeof(Animator));
        m.ScanMachine = Kids("ScanMachine", -2, 3, 2);
        m.LCD = Kids("LCD", -6, 4, 4, typeof(SpriteRenderer), typeof(Animator));
        m.OpenBag = Kids("OpenBag", -5, -3, 3, typeof(SpriteRenderer));
        // The opened items are tagged Shop1, the same tag the token and the shop items carry when
        // they are dragged.
        foreach (Transform item in m.OpenBag.transform.children) item.tag = "Shop1";
        // The open bag starts at zero scale, and the test expects its x scale back at zero once
        // every item is binned.
        m.OpenBag.transform.localScale = new Vector3(0, 0, 1);
        m.Indicator = Off(Obj("Indicator")); m.NextBt = Off(Obj("NextBt"));
        Box("cart", 0, 9);
        // The bin is a trigger carrying FaultyLugDetection and is the drop target for the banned
        // items.
        GameObject bin = Trigger(Box("Bin", 5, -3));
        bin.AddComponent<FaultyLugDetection>();

        // One frame lets the manager pick the character and its three luggage indexes.
        Host.Frame();
        int c = m.CharRandIndex;
        Assert.True(m.Charcters[c].activeSelf && m.Bags[c].activeSelf);
        Assert.Equal(3, m.LuggageRands.Distinct().Count());
        // The first press starts the character through, and the bag drops to sorting order 0 at
        // once.
        Host.Click(m.OnBt.transform.position);
        Assert.Equal(0, m.Bags[c].GetComponent<SpriteRenderer>().sortingOrder);
        Host.Run(11.2f);
        // After the walk, both doors and the character are expected at fixed positions, and the
        // check machine's fourth slot reads clear.
        Near(0, 0, m.Door1); Near(4.1f, 0, m.Door2); Near(2.61f, -1.5f, m.Charcters[c]);
        Assert.Same(m.ClearM, Child(m.CheckMachine, 3).sprite);

        // The second press sends the bag through the scanner.
        Host.Click(m.OnBt.transform.position);
        Host.Run(11.2f);
        for (int i = 0; i < 3; i++)
        {
            // LCD slots 1 to 3 and open-bag slots 0 to 2 show the items chosen by LuggageRands, in
            // the same order. LCD slot 0 is left free for the final clear message.
            Assert.Same(m.DetectedLuggage[m.LuggageRands[i]], Child(m.LCD, i + 1).sprite);
            Assert.Same(m.ItemsShown[m.LuggageRands[i]], Child(m.OpenBag, i).sprite);
        }
        GameObject first = m.OpenBag.transform.GetChild(0).gameObject;
        // A drag that ends away from the bin snaps the item back to its start at (-5, -3).
        Host.Drag(first.transform.position, first.transform.position + new Vector3(0, 2, 0));
        Near(-5, -3, first);
        // All three items are dropped on the bin, which empties the bag.
        for (int i = 0; i < 3; i++) Host.Drag(m.OpenBag.transform.GetChild(i).position, bin.transform.position);
        Host.Run(3.2f);
        // Once the bag is empty, the open bag shrinks back to zero width, LCD slot 0 shows clear
        // with the item slots hidden, and the indicator and Next button appear.
        Assert.Equal(0, m.OpenBag.transform.localScale.x, 2);
        Assert.Same(m.ClearM, Child(m.LCD, 0).sprite);
        Assert.False(Child(m.LCD, 1).enabled || Child(m.LCD, 2).enabled || Child(m.LCD, 3).enabled);
        Assert.True(m.Indicator.activeSelf && m.NextBt.activeSelf);
        // The number sent with NextClick is the scene name that loads is expected to hold.
        Host.Send(scene, "NextClick", 7); Host.Frame();
        Assert.Equal(new[] { "7" }, loads);
        NoErrors();
    }

    [Fact]
    public void TokenMachineTakesTheCountryAndTheTokenDroppedInTheSlot()
    {
        List<string> loads = Loads();
        // The token scene reads CharRandIndex from the entrance manager's instance, so index 2
        // decides which of the three characters walks in.
        EntranceManager.instance = Earlier<EntranceManager>();
        EntranceManager.instance.CharRandIndex = 2;
        GameObject scene = Obj("TokenManager");
        TokenManager m = scene.AddComponent<TokenManager>();
        m.Charcters = People(3);
        m.Machine = Kids("Machine", -5, 3, 6, typeof(SpriteRenderer), typeof(tk2dButton));
        // Every key starts disabled; the test expects key 5 to be on once the character has
        // arrived.
        foreach (Transform key in m.Machine.transform.children) key.GetComponent<tk2dButton>().enabled = false;
        // The token is a child of Machine, so it becomes the seventh child after the six keys.
        GameObject token = Sprite("Token", -4, -3, m.Machine);
        token.tag = "Shop1";
        GameObject press = Obj("TokenPressIndi");
        // The press indicator has an inactive hand child, which the test expects to be active
        // after the walk.
        Off(Obj("hand", parent: press));
        SpriteRenderer tokenHint = Sprite("TokenIndicator").GetComponent<SpriteRenderer>();
        tokenHint.enabled = false;
        m.Indicator = Off(Obj("Indicator")); m.NextBt = Off(Obj("NextBt"));
        Box("cart", 0, 9);
        GameObject slot = Trigger(Box("Slot", 1.175f, -0.79f));
        slot.AddComponent<TokenDetection>();

        // One frame starts the scene, and 3.2 seconds let the character reach the machine.
        Host.Frame(); Host.Run(3.2f);
        Near(1.89f, -0.93f, m.Charcters[2]);
        Assert.True(m.Machine.transform.GetChild(5).GetComponent<tk2dButton>().enabled);
        Assert.True(press.transform.GetChild(0).gameObject.activeSelf);
        // CountrySelected with 3 stores the country and turns key 0 off.
        Host.Send(scene, "CountrySelected", 3);
        Assert.Equal(3, m.CountryIndex);
        Assert.False(m.Machine.transform.GetChild(0).GetComponent<tk2dButton>().enabled);
        // Two more seconds scale the token to y scale 2 and show the token hint.
        Host.Run(2.2f);
        Assert.Equal(2, token.transform.localScale.y, 2);
        Assert.True(tokenHint.enabled);
        Host.Drag(token.transform.position, slot.transform.position);
        // Dropping the token on the slot removes its Drag, so it cannot be picked up again, and
        // raises it to sorting order 2.
        Assert.Null(token.GetComponent<Drag>());
        Assert.Equal(2, token.GetComponent<SpriteRenderer>().sortingOrder);
        Assert.True(m.Indicator.activeSelf && m.NextBt.activeSelf);
        Host.Send(scene, "NextClick", 4); Host.Frame();
        Assert.Equal(new[] { "4" }, loads);
        NoErrors();
    }

    [Fact]
    public void VisaDeskScansHandAndFaceChecksThePassportFieldsInTurnThenStamps()
    {
        List<string> loads = Loads();
        // The visa scene takes character 1 and country 2 from TokenManager. With CountryIndex 2,
        // the stamp expected later is StampsSps[1].
        TokenManager.instance = Earlier<TokenManager>();
        TokenManager.instance.PrevSelectedChar = 1; TokenManager.instance.CountryIndex = 2;
        GameObject scene = Obj("VisaManager");
        VisaManager m = scene.AddComponent<VisaManager>();
        // Entries are indexed by character, so character 1 must type B200, Bob and 2/2.
        m.Pnumbers = new List<string> { "A100", "B200", "C300" };
        m.ChNames = new List<string> { "Ann", "Bob", "Cid" };
        m.Dates = new List<string> { "1/1", "2/2", "3/3" };
        m.StampsSps = Arts("stamp", 3); m.Passports = Arts("passport", 3); m.CahrsSps = Arts("face", 3); m.TickCrossShow = Arts("mark", 2);
        m.Charcters = People(3);
        // Each character gets its children in the order shadow, arm, scan. The scan child at index
        // 2 is the one the hand machine is expected to show.
        foreach (GameObject p in m.Charcters) { Obj("shadow", parent: p); Sprite("arm", parent: p); Off(Obj("scan", parent: p)); }
        m.Stamp = Obj("stamp", 8, -2.05f, null, typeof(SpriteRenderer), typeof(Animator));
        m.Stamp.GetComponent<Animator>().enabled = false;
        // PassportDummy is the passport itself. Child 0 is the stamp slot, and child 1 stays
        // hidden until the passport is stamped.
        m.PassportDummy = Off(Kids("PassportDummy", -4, 0, 2, typeof(SpriteRenderer)));
        m.PassportDummy.AddComponent<SpriteRenderer>();
        Off(m.PassportDummy.transform.GetChild(1).gameObject);
        m.Machine = Press(Sprite("Machine", -6, 3), scene, "HandMachineClick", false);
        m.LCDItems = Kids("LCDItems", -3, -4, 8, typeof(SpriteRenderer), typeof(Animator));
        // LCD child 2 is a button that sends FaceClick. Children 5 to 7 hold the tick or cross for
        // number, name and date.
        GameObject face = Press(m.LCDItems.transform.GetChild(2).gameObject, scene, "FaceClick", false);
        foreach (int i in new[] { 1, 3, 4 }) Off(m.LCDItems.transform.GetChild(i).gameObject);
        m.FaceMachine = Obj("FaceMachine", 0, 4.37f, null, typeof(Animator));
        m.FaceMachine.GetComponent<Animator>().enabled = false;
        m.InputFieldParent = Off(Obj("Fields"));
        m.PNumber = Field("PNumber", m.InputFieldParent); m.ChName = Field("ChName", m.InputFieldParent); m.Date = Field("Date", m.InputFieldParent);
        // Only the number field shows at first, and each correct entry reveals the next one.
        Off(m.ChName.gameObject); Off(m.Date.gameObject);
        m.HintText = Hint();
        m.Indicator = Off(Obj("Indicator")); m.NextBt = Off(Obj("NextBt"));
        SpriteRenderer stampHint = Sprite("Stampindicator").GetComponent<SpriteRenderer>();
        stampHint.enabled = false;
        GameObject visa = Trigger(Box("Visa", -1, 1.5f));
        visa.AddComponent<VisaStampDetection>();

        Host.Frame(); Host.Run(3.2f);
        Near(0.96f, -0.52f, m.Charcters[1]);
        Host.Click(m.Machine.transform.position);
        Assert.True(m.Charcters[1].transform.GetChild(2).gameObject.activeSelf);
        Host.Run(3.1f);
        Assert.Same(m.CahrsSps[1], Child(m.LCDItems, 2).sprite);
        Host.Click(face.transform.position);
        Host.Run(5.1f);
        Assert.True(m.FaceMachine.GetComponent<Animator>().enabled);
        Assert.True(m.PassportDummy.activeSelf && m.InputFieldParent.activeSelf);
        Assert.Same(m.Passports[1], m.PassportDummy.GetComponent<SpriteRenderer>().sprite);

        SpriteRenderer mark = Child(m.LCDItems, 5);
        // With the field still empty, the check shows no mark at all.
        Host.Send(scene, "PassNumberCheck");
        Assert.False(mark.enabled);
        // A100 belongs to character 0, so the mark shows the cross, TickCrossShow[1], and the name
        // field stays hidden.
        m.PNumber.text = "A100"; Host.Send(scene, "PassNumberCheck");
        Assert.True(mark.enabled); Assert.Same(m.TickCrossShow[1], mark.sprite); Assert.False(m.ChName.gameObject.activeSelf);
        // Focusing the field for one frame clears the mark and puts the right number in the now
        // visible hint box.
        m.PNumber.focused = true; Host.Frame(); m.PNumber.focused = false;
        Assert.False(mark.enabled); Assert.Equal("B200", m.HintText.text); Assert.True(GameObject.Find("HintBox").GetComponent<Image>().enabled);
        // The right number shows the tick and disables the number field.
        m.PNumber.text = "B200"; Host.Send(scene, "PassNumberCheck");
        Assert.Same(m.TickCrossShow[0], mark.sprite); Assert.False(m.PNumber.enabled);
        m.ChName.text = "Bob"; Host.Send(scene, "PassNameCheck");
        Assert.True(m.Date.gameObject.activeSelf);
        m.Date.text = "2/2"; Host.Send(scene, "PassDateCheck");
        // Name and date get ticks in LCD slots 6 and 7.
        Assert.Same(m.TickCrossShow[0], Child(m.LCDItems, 6).sprite); Assert.Same(m.TickCrossShow[0], Child(m.LCDItems, 7).sprite);
        Host.Run(2.1f);
        Assert.True(stampHint.enabled);
        // Dropping the stamp on the visa trigger starts its animator. Afterwards the passport
        // shows StampsSps[1], the stamp is hidden and Next appears.
        Host.Drag(m.Stamp.transform.position, visa.transform.position);
        Assert.True(m.Stamp.GetComponent<Animator>().enabled);
        Host.Run(3.1f);
        Assert.Same(m.StampsSps[1], Child(m.PassportDummy, 0).sprite);
        Assert.True(Child(m.PassportDummy, 0).enabled && m.PassportDummy.transform.GetChild(1).gameObject.activeSelf);
        Assert.False(m.Stamp.activeSelf);
        Assert.True(m.Indicator.activeSelf && m.NextBt.activeSelf);
        Host.Send(scene, "NextClick", 6); Host.Frame();
        Assert.Equal(new[] { "6" }, loads);
        NoErrors();
    }

    [Fact]
    public void TicketDeskChecksTheFiveEntriesInTurnThenPrintsTheTicket()
    {
        List<string> loads = Loads();
        // Ticket data follows the character chosen in the shop scene, which is 1, and the country
        // from the token scene, which is 3.
        ShoppingManager.instance = Earlier<ShoppingManager>();
        ShoppingManager.instance.PrevSelectedChar = 1;
        TokenManager.instance = Earlier<TokenManager>();
        TokenManager.instance.CountryIndex = 3;
        GameObject scene = Obj("TicketDataManager");
        TicketDataManager m = scene.AddComponent<TicketDataManager>();
        // For character 1 and country 3, the right entries are SeatNumbers[1], Names[1],
        // CityNames[1], Travelto[2] and Amount[1].
        m.SeatNumbers = new List<string> { "11", "12" }; m.Names = new List<string> { "Ann", "Bob" }; m.CityNames = new List<string> { "Oslo", "Rome" };
        m.Travelto = new List<string> { "Paris", "Tokyo", "Cairo" }; m.Amount = new List<string> { "300", "450" };
        m.TickCrossShow = Arts("mark", 2); m.Charcters = People(2); m.TicketsData = Arts("ticket", 2); m.CountryNames = Arts("country", 3); m.EnterTextSps = Arts("prompt", 5);
        m.TicketEntry = Field("TicketEntry");
        m.Ticket = Off(Kids("Ticket", 0, 2, 1, typeof(SpriteRenderer)));
        m.Ticket.AddComponent<SpriteRenderer>();
        m.TicketRecipte = Kids("TicketRecipte", 3, 2, 1, typeof(SpriteRenderer));
        m.TicketRecipte.AddComponent<SpriteRenderer>();
        m.LcdItemsP = Kids("LcdItemsP", -4, -3, 2, typeof(SpriteRenderer));
        m.HintText = Hint();
        m.Indicator = Off(Obj("Indicator")); m.NextBt = Off(Obj("NextBt"));

        Host.Frame();
        // The ticket art is TicketsData[1], and its country slot takes CountryNames[2], one below
        // CountryIndex 3.
        Assert.Same(m.TicketsData[1], m.Ticket.GetComponent<SpriteRenderer>().sprite);
        Assert.Same(m.CountryNames[2], Child(m.Ticket, 0).sprite);
        Assert.False(m.TicketEntry.gameObject.activeSelf);
        Host.Run(3.2f);
        Assert.True(m.TicketEntry.gameObject.activeSelf && m.Ticket.activeSelf);

        SpriteRenderer mark = Child(m.LcdItemsP, 1);
        // 11 is character 0's seat, so the cross shows and TextCounter stays 0, which means the
        // same entry is asked for again.
        m.TicketEntry.text = "11"; Host.Send(scene, "EnterTicketData");
        Assert.True(mark.enabled); Assert.Same(m.TickCrossShow[1], mark.sprite); Assert.Equal(0, m.TextCounter);
        m.TicketEntry.focused = true; Host.Frame(); m.TicketEntry.focused = false;
        // The seat entry is an integer field.
        Assert.False(mark.enabled); Assert.Equal("12", m.HintText.text); Assert.Equal(InputField.ContentType.IntegerNumber, m.TicketEntry.contentType);
        string[] right = { "12", "Bob", "Rome", "Cairo", "450" };
        for (int i = 0; i < 5; i++)
        {
            m.TicketEntry.text = right[i]; Host.Send(scene, "EnterTicketData");
            Assert.Same(m.TickCrossShow[0], mark.sprite);
            // About a second after each tick, the prompt moves to EnterTextSps[i + 1] and the
            // field clears. After the fifth entry there is no next prompt to check.
            Host.Run(1.05f);
            if (i < 4) { Assert.Same(m.EnterTextSps[i + 1], Child(m.LcdItemsP, 0).sprite); Assert.Equal("", m.TicketEntry.text); }
        }
        // After the last entry the ticket and the entry field are put away, and 2.1 seconds later
        // the receipt has grown to y scale 0.26.
        Assert.False(m.Ticket.activeSelf || m.TicketEntry.enabled);
        Host.Run(2.1f);
        Assert.Equal(0.26f, m.TicketRecipte.transform.localScale.y, 2);
        Assert.True(m.Indicator.activeSelf && m.NextBt.activeSelf);
        Host.Send(scene, "NextClick", 8); Host.Frame();
        Assert.Equal(new[] { "8" }, loads);
        NoErrors();
    }

    [Fact]
    public void ShopRegisterFindsEachBoughtItemBillsAndScansItThenGivesTheReceipt()
    {
        List<string> loads = Loads();
        Ads();
        ShoppingManager.instance = Earlier<ShoppingManager>();
        // The shop scene left the bought indexes 3, 0, 4 and 1, so item 2 was not bought.
        ShoppingManager.instance.ShopedIndexs = new List<int> { 3, 0, 4, 1 };
        GameObject scene = Obj("CashRegM");
        CashRegM m = scene.AddComponent<CashRegM>();
        GameObject shelf = Obj("ShoppingItems");
        m.ShoppedThings = Enumerable.Range(0, 5).Select(i => Off(Sprite("thing" + i, -7.3f, 4 - 1.5f * i, shelf))).ToList();
        m.SearchItems = new List<string> { "milk", "bread", "eggs", "jam", "rice" };
        m.prices = new List<int> { 5, 3, 4, 6, 2 };
        m.GotShoppedIndexes = new List<int> { 0, 0, 0, 0 };
        m.ShopItemField = Field("ShopItemField"); m.AfterShopText = Label("AfterShopText"); m.TotalBill = Label("TotalBill");
        m.ItemsNametxtP = Kids("Names", 0, 3, 4, typeof(Text)); m.ItemsPricetxtP = Kids("Prices", 0, 2, 4, typeof(Text));
        m.SearchingIndicator = Off(Obj("Searching", components: typeof(SaerchingIndicator)));
        // At speed 200 the searching indicator has turned by the end of the search, as the check
        // further down expects.
        m.SearchingIndicator.GetComponent<SaerchingIndicator>().speed = 200;
        m.TickCross = Off(Sprite("TickCross")); m.FoundIndicators = Arts("found", 2);
        m.Charcters = People(1); m.indiii = Obj("indiii"); m.HintText = Hint(); m.InputSearch = Obj("InputSearch");
        m.AddtoBillBt = Press(Sprite("AddtoBillBt", 6, 3), scene, "AddTobill", false);
        Sprite("CashRegIndi").GetComponent<SpriteRenderer>().enabled = false;
        Obj("RECIETE");
        Text receipt = Label("RECIETEBILLTXT");
        receipt.enabled = false;
        ParticleSystem glitter = Obj("glitter4", components: typeof(ParticleSystem)).GetComponent<ParticleSystem>();
        Box("cart", 0, 9);
        GameObject counter = Obj("Counter");
        // The scanner is a trigger under Counter. Counter's child 1 is the belt, which stays
        // hidden until every item is scanned.
        GameObject scanner = Trigger(Box("Scanner", 1, -2, counter));
        Off(Obj("belt", parent: counter));
        CashRItemDetection detection = scanner.AddComponent<CashRItemDetection>();
        detection.SearchField = m.InputSearch; detection.Indicator = Off(Obj("Indicator")); detection.NextBt = Off(Obj("NextBt"));

        Host.Frame();
        // Only bought items show, so index 2 stays hidden.
        Assert.Equal(new[] { true, true, false, true, true }, m.ShoppedThings.Select(t => t.activeSelf));
        Assert.Equal("Shop1", m.ShoppedThings[3].tag);
        Host.Send(scene, "inputfieldclicked");
        // Clicking the field hints the first item still to be found, which is jam, SearchItems[3].
        Assert.Equal("jam", m.HintText.text);
        // eggs was not bought, so after the search the cross, FoundIndicators[1], shows and the
        // Add to Bill button stays off.
        m.ShopItemField.text = "eggs"; Host.Send(scene, "SearchOk");
        Assert.True(m.SearchingIndicator.activeSelf);
        Host.Run(3.05f);
        Assert.NotEqual(0, m.SearchingIndicator.transform.localEulerAngles.z, 1);
        Assert.True(m.TickCross.activeSelf); Assert.Same(m.FoundIndicators[1], m.TickCross.GetComponent<SpriteRenderer>().sprite);
        Assert.False(m.AddtoBillBt.GetComponent<tk2dButton>().enabled);

        // Items are found in the bought order. Each search moves the item to x -3.36 at its shelf
        // height, then Add to Bill writes its name and price on line i.
        int[] order = { 3, 0, 4, 1 };
        for (int i = 0; i < 4; i++)
        {
            GameObject thing = m.ShoppedThings[order[i]];
            Host.Send(scene, "inputfieldclicked");
            Assert.Equal(m.SearchItems[order[i]], m.HintText.text);
            m.ShopItemField.text = m.SearchItems[order[i]]; Host.Send(scene, "SearchOk");
            Host.Run(3.05f);
            Assert.Same(m.FoundIndicators[0], m.TickCross.GetComponent<SpriteRenderer>().sprite);
            Near(-3.36f, 4 - 1.5f * order[i], thing);
            Host.Click(m.AddtoBillBt.transform.position);
            Assert.Equal(m.SearchItems[order[i]], m.ItemsNametxtP.transform.GetChild(i).GetComponent<Text>().text);
            Assert.Equal(m.prices[order[i]] + "", m.ItemsPricetxtP.transform.GetChild(i).GetComponent<Text>().text);
            // Scanning an item removes its Drag.
            Host.Drag(thing.transform.position, scanner.transform.position);
            Assert.Null(thing.GetComponent<Drag>());
        }
        Assert.True(counter.transform.GetChild(1).gameObject.activeSelf);
        // The prices of items 3, 0, 4 and 1 are 6, 5, 2 and 3, so the total is 16.
        Assert.Equal("16", m.TotalBill.text); Assert.Equal(16, m.TotalShoppingBill);
        Host.Run(1.3f);
        Assert.True(receipt.enabled); Assert.Equal("16", receipt.text);
        Assert.True(detection.Indicator.activeSelf && detection.NextBt.activeSelf);
        // Four click sounds are expected, one for each item.
        Assert.Equal(4, GameObject.Find("elnerex").GetComponent<AudioSource>().oneShots.Count(s => s == "click"));
        Assert.True(glitter.isPlaying);
        // NextClick without a number sets SceneNumber to 3 and loads LoadingScene. Resetting it to
        // 0 first shows that the 3 comes from this click.
        LoadingScene.SceneNumber = 0;
        Host.Send(scene, "NextClick"); Host.Frame();
        Assert.Equal(3, LoadingScene.SceneNumber);
        Assert.Equal(new[] { "LoadingScene" }, loads);
        NoErrors();
    }

    [Fact]
    public void LuggageCalculatorAddsTheTripPricesAndTicksTheRightTotal()
    {
        List<string> loads = Loads();
        TicketDataManager.instance = Earlier<TicketDataManager>();
        // The luggage scene reads character 1's trip amount and the shop bill of 16 from the
        // earlier instances.
        TicketDataManager.instance.PrevSelectedChar = 1; TicketDataManager.instance.Amount = new List<string> { "300", "450" };
        CashRegM.instance = Earlier<CashRegM>();
        CashRegM.instance.TotalShoppingBill = 16;
        GameObject scene = Obj("LuggageEntryManager");
        LuggageEntryManager m = scene.AddComponent<LuggageEntryManager>();
        m.LuggagePrices = new List<int> { 20, 35 };
        m.CalculatorTxt = Label("CalculatorTxt");
        m.TextParent = Kids("Prices", 0, 3, 4, typeof(Text));
        m.TickCrossShow = Arts("mark", 2);
        m.Tick = Sprite("Tick");
        m.CalculatorBase = Kids("Keys", -4, -3, 12, typeof(SpriteRenderer), typeof(tk2dButton));
        m.Indicator = Off(Obj("Indicator")); m.NextBt = Off(Obj("NextBt"));
        // Turns typed text into button numbers: '+' is 11 and a digit d is d + 1, so '0' is 1 and
        // '9' is 10.
        Action<string> type = keys => { foreach (char k in keys) Host.Send(scene, "CalculatorBts", k == '+' ? 11 : k - '0' + 1); };

        Host.Frame();
        // Rows 0 to 2 show LuggagePrices[1], the shop bill and Amount[1], all for character 1.
        Assert.Equal(new[] { "35", "16", "450" }, Enumerable.Range(0, 3).Select(i => m.TextParent.transform.GetChild(i).GetComponent<Text>().text));
        // The repeated and extra plus signs are dropped, so typing 1+2++3+4 reads 1+2+34.
        type("1+2++3+4");
        Assert.Equal("1+2+34", m.CalculatorTxt.text);
        Host.Send(scene, "TotalBtClick");
        // 1 + 2 + 34 is 37, which does not match 501, so the cross shows.
        Assert.Equal("37", m.CalculatorTxt.text);
        Assert.True(m.Tick.GetComponent<SpriteRenderer>().enabled); Assert.Same(m.TickCrossShow[1], m.Tick.GetComponent<SpriteRenderer>().sprite);
        type("35+16+450");
        // Typing after a total starts a new entry instead of adding to the 37.
        Assert.Equal("35+16+450", m.CalculatorTxt.text);
        Host.Send(scene, "TotalBtClick");
        // 35 + 16 + 450 is 501, which matches. The tick shows, row 3 gets the total and the plus
        // key, child 11, is turned off.
        Assert.Same(m.TickCrossShow[0], m.Tick.GetComponent<SpriteRenderer>().sprite);
        Assert.Equal("501", m.TextParent.transform.GetChild(3).GetComponent<Text>().text);
        Assert.False(m.CalculatorBase.transform.GetChild(11).GetComponent<tk2dButton>().enabled);
        Host.Run(1.05f);
        Assert.True(m.Indicator.activeSelf && m.NextBt.activeSelf);
        Host.Send(scene, "NextClick", 9); Host.Frame();
        Assert.Equal(new[] { "9" }, loads);
        NoErrors();
    }
}
