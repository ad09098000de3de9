/// <summary>
/// Exposes sixty-three parameterless accessors, numbered from LocalizedText01 to LocalizedText63,
/// and each one returns what StringTable.amo gives for one fixed integer key. Nothing is cached or
/// combined, so every call goes through to amo again. Callers depend only on the method number, so
/// changing a key here changes the text every caller of that method receives, and no compile-time
/// check catches a wrong key.
/// </summary>
static class UiText {
    /// <summary>
    /// Every accessor below has this shape: one hard-coded key, one call, no fallback, so amo's
    /// result reaches the caller unchanged.
    /// </summary>
    internal static string LocalizedText01() {
        return StringTable.amo(-1404619870);
    }

    internal static string LocalizedText02() {
        return StringTable.amo(-1404632690);
    }

    internal static string LocalizedText03() {
        return StringTable.amo(-1404632650);
    }

    internal static string LocalizedText04() {
        return StringTable.amo(-1404632642);
    }

    internal static string LocalizedText05() {
        return StringTable.amo(-1404617314);
    }

    internal static string LocalizedText06() {
        return StringTable.amo(-1404617338);
    }

    internal static string LocalizedText07() {
        return StringTable.amo(-1404617330);
    }

    internal static string LocalizedText08() {
        return StringTable.amo(-1404617290);
    }

    internal static string LocalizedText09() {
        return StringTable.amo(-1404617282);
    }

    internal static string LocalizedText10() {
        return StringTable.amo(-1404620617);
    }

    internal static string LocalizedText11() {
        return StringTable.amo(-1404617306);
    }

    internal static string LocalizedText12() {
        return StringTable.amo(-1404617298);
    }

    internal static string LocalizedText13() {
        return StringTable.amo(-1404617258);
    }

    internal static string LocalizedText14() {
        return StringTable.amo(-1404617250);
    }

    internal static string LocalizedText15() {
        return StringTable.amo(-1404617274);
    }

    internal static string LocalizedText16() {
        return StringTable.amo(-1404617266);
    }

    internal static string LocalizedText17() {
        return StringTable.amo(-1404617226);
    }

    internal static string LocalizedText18() {
        return StringTable.amo(-1404617218);
    }

    internal static string LocalizedText19() {
        return StringTable.amo(-1404617242);
    }

    internal static string LocalizedText20() {
        return StringTable.amo(-1404617234);
    }

    internal static string LocalizedText21() {
        return StringTable.amo(-1404617450);
    }

    internal static string LocalizedText22() {
        return StringTable.amo(-1404617442);
    }

    internal static string LocalizedText23() {
        return StringTable.amo(-1404617466);
    }

    internal static string LocalizedText24() {
        return StringTable.amo(-1404617458);
    }

    internal static string LocalizedText25() {
        return StringTable.amo(-1404617418);
    }

    internal static string LocalizedText26() {
        return StringTable.amo(-1404617410);
    }

    internal static string LocalizedText27() {
        return StringTable.amo(-1404617434);
    }

    internal static string LocalizedText28() {
        return StringTable.amo(-1404617426);
    }

    internal static string LocalizedText29() {
        return StringTable.amo(-1404617386);
    }

    internal static string LocalizedText30() {
        return StringTable.amo(-1404617378);
    }

    internal static string LocalizedText31() {
        return StringTable.amo(-1404617402);
    }

    internal static string LocalizedText32() {
        return StringTable.amo(-1404617394);
    }

    internal static string LocalizedText33() {
        return StringTable.amo(-1404617354);
    }

    internal static string LocalizedText34() {
        return StringTable.amo(-1404632602);
    }

    internal static string LocalizedText35() {
        return StringTable.amo(-1404617346);
    }

    internal static string LocalizedText36() {
        return StringTable.amo(-1404617370);
    }

    internal static string LocalizedText37() {
        return StringTable.amo(-1404617362);
    }

    internal static string LocalizedText38() {
        return StringTable.amo(-1404616042);
    }

    internal static string LocalizedText39() {
        return StringTable.amo(-1404616034);
    }

    internal static string LocalizedText40() {
        return StringTable.amo(-1404616058);
    }

    internal static string LocalizedText41() {
        return StringTable.amo(-1404616050);
    }

    internal static string LocalizedText42() {
        return StringTable.amo(-1404616010);
    }

    internal static string LocalizedText43() {
        return StringTable.amo(-1404616002);
    }

    internal static string LocalizedText44() {
        return StringTable.amo(-1404616026);
    }

    internal static string LocalizedText45() {
        return StringTable.amo(-1404616018);
    }

    internal static string LocalizedText46() {
        return StringTable.amo(-1404615978);
    }

    internal static string LocalizedText47() {
        return StringTable.amo(-1404615970);
    }

    internal static string LocalizedText48() {
        return StringTable.amo(-1404615994);
    }

    internal static string LocalizedText49() {
        return StringTable.amo(-1404615986);
    }

    internal static string LocalizedText50() {
        return StringTable.amo(-1404615946);
    }

    internal static string LocalizedText51() {
        return StringTable.amo(-1404615938);
    }

    internal static string LocalizedText52() {
        return StringTable.amo(-1404615962);
    }

    internal static string LocalizedText53() {
        return StringTable.amo(-1404615954);
    }

    internal static string LocalizedText54() {
        return StringTable.amo(-1404616170);
    }

    internal static string LocalizedText55() {
        return StringTable.amo(-1404616162);
    }

    internal static string LocalizedText56() {
        return StringTable.amo(-1404616186);
    }

    internal static string LocalizedText57() {
        return StringTable.amo(-1404616178);
    }

    internal static string LocalizedText58() {
        return StringTable.amo(-1404616138);
    }

    internal static string LocalizedText59() {
        return StringTable.amo(-1404616130);
    }

    internal static string LocalizedText60() {
        return StringTable.amo(-1404619998);
    }

    internal static string LocalizedText61() {
        return StringTable.amo(-1404616154);
    }

    internal static string LocalizedText62() {
        return StringTable.amo(-1404616146);
    }

    /// <summary>
    /// Adding an accessor means choosing a key that StringTable.amo accepts, and nothing here
    /// checks it.
    /// </summary>
    internal static string LocalizedText63() {
        return StringTable.amo(-1404617969);
    }
}
