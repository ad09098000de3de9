/*
 * Holds five image lists loaded by the designer code and hands out copies of their images, either
 * one at a time by index or key, or as a new list. Each list builder loops over its source list's
 * count and calls the matching single-image getter. That getter clones the image and turns any
 * exception into null. The constructor must run InitializeComponent first, because every getter
 * reads the fields it fills.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

/// <summary>
/// ảnh 
/// </summary>
internal sealed class ImageListHost : Component {
    #region Declaring
    /// <summary>
    /// Owns the five image lists, since each is created with this container, so disposing it
    /// releases them all.
    /// </summary>
    private IContainer components;
    private ImageList imlSeals;
    private ImageList imlHighlights;
    private ImageList imlCards;
    private ImageList imlCursors;
    private ImageList imlBackgrounds;
    #endregion
    #region constructor
    internal ImageListHost() {
        // Required for Windows.Forms Class
        InitializeComponent();
    }

    //Component overrides dispose to clean up the component list
    protected override void Dispose(bool disposing) {
        // The container is released only when disposing is true; a finalizer call skips it and
        // runs only the base cleanup.
        if (disposing && components != null) {
            components.Dispose();
        }
        base.Dispose(disposing);
    }
    #endregion
    #region Functions
    /// <summary>
    /// the normal image list
    /// </summary>
    /// <returns></returns>
    internal ImageList GetNormalImageList() {
        // Builds a new list that the caller owns. Keys are one-based index strings, so the image
        // at index 0 is stored as "1" and index 12 as "13". Depth32Bit keeps the alpha channel of
        // the copies.
        ImageList sealedList = new ImageList();
        sealedList.ColorDepth = ColorDepth.Depth32Bit;
        for (int index = 0; index < imlSeals.Images.Count; index++) {
            Image image = GetNormalImage(index);
            string key = (index + 1).ToString();
            sealedList.Images.Add(key, image);
        }
        return sealedList;
    }

    /// <summary>
    /// the normal image
    /// </summary>
    /// <param name="index">index of the normal image</param>
    /// <returns>a copy of the normal image, or null</returns>
    internal Image GetNormalImage(int index) {
        try {
            // The clone is a separate copy, so the caller may dispose or change it without
            // touching the stored list. An index outside 0 to Count-1 throws and falls to the
            // catch.
            return (Image)this.imlSeals.Images[index].Clone();
        } catch {
            return null;
        }
    }

    internal ImageList GetHoverImageList() {
        ImageList sealedList = new ImageList();
        sealedList.ColorDepth = ColorDepth.Depth32Bit;
        for (int index = 0; index < imlHighlights.Images.Count; index++) {
            Image image = GetHoverImage(index);
            string key = (index + 1).ToString();
            sealedList.Images.Add(key, image);
        }
        return sealedList;
    }
    internal Image GetHoverImage(int index) {
        try {
            return (Image)this.imlHighlights.Images[index].Clone();
        } catch {
            return null;
        }
    }
    internal ImageList GetDisabledImageList() {
        ImageList sealedList = new ImageList();
        sealedList.ColorDepth = ColorDepth.Depth32Bit;
        // Counts and reads imlCursors, so this list's size follows that list, which
        // InitializeComponent names five images for.
        for (int index = 0; index < imlCursors.Images.Count; index++) {
            Image image = GetDisabledImage(index);
            string key = (index + 1).ToString();
            sealedList.Images.Add(key, image);
        }
        return sealedList;
    }

    internal Image GetDisabledImage(int index) {
        try {
            return (Image)this.imlCursors.Images[index].Clone();
        } catch {
            return null;
        }
    }
    internal ImageList GetPressedImageList() {
        ImageList sealedList = new ImageList();
        sealedList.ColorDepth = ColorDepth.Depth32Bit;
        // Reads imlCards, which the designer code loads with three keys.
        for (int index = 0; index < this.imlCards.Images.Count; index++) {
            Image image = GetPressedImage(index);
            string key = (index + 1).ToString();
            sealedList.Images.Add(key, image);
        }
        return sealedList;
    }
    internal Image GetPressedImage(int index) {
        try {
            return (Image)this.imlCards.Images[index].Clone();
        } catch {
            return null;
        }
    }
    internal ImageList GetCheckedImageList() {
        ImageList sealedList = new ImageList();
        sealedList.ColorDepth = ColorDepth.Depth32Bit;
        for (int index = 0; index < imlBackgrounds.Images.Count; index++) {
            Image image = GetCheckedImage(index);
            string key = (index + 1).ToString();
            sealedList.Images.Add(key, image);
        }
        return sealedList;
    }
    internal Image GetCheckedImage(int index) {
        try {
            return (Image)this.imlBackgrounds.Images[index].Clone();
        } catch {
            return null;
        }
    }
    /// <summary>
    /// Looks the key up in the normal images. An unknown key or any other failure gives null.
    /// </summary>
    internal Image GetNormalImageByKey(string key) {
        try {
            // A lookup with an unknown key yields no image, and calling Clone on that throws,
            // which the catch turns into null.
            return (Image)this.imlSeals.Images[key].Clone();
        } catch {
            return null;
        }
    }
    #endregion
    #region Component Designer generated code
    /// <summary>
    /// Each list's images come from a resource stream and are then named by index. imlCursors
    /// indices 3 and 4 take the same key strings as imlBackgrounds indices 0 and 1.
    /// </summary>
    private void InitializeComponent() {
        this.components = new Container();
        ComponentResourceManager resources = new ComponentResourceManager(typeof(ImageListHost));
        this.imlSeals = new ImageList(this.components);
        this.imlHighlights = new ImageList(this.components);
        this.imlCards = new ImageList(this.components);
        this.imlCursors = new ImageList(this.components);
        this.imlBackgrounds = new ImageList(this.components);
        // 
        // imlSeals
        // 
        this.imlSeals.ImageStream = (ImageListStreamer)resources.GetObject(StringTable.amo(-1404620514));
        this.imlSeals.TransparentColor = Color.Transparent;
        this.imlSeals.Images.SetKeyName(0, StringTable.amo(-1404620482));
        this.imlSeals.Images.SetKeyName(1, StringTable.amo(-1404620501));
        this.imlSeals.Images.SetKeyName(2, StringTable.amo(-1404620460));
        this.imlSeals.Images.SetKeyName(3, StringTable.amo(-1404620479));
        this.imlSeals.Images.SetKeyName(4, StringTable.amo(-1404620430));
        this.imlSeals.Images.SetKeyName(5, StringTable.amo(-1404620417));
        this.imlSeals.Images.SetKeyName(6, StringTable.amo(-1404620440));
        this.imlSeals.Images.SetKeyName(7, StringTable.amo(-1404619115));
        this.imlSeals.Images.SetKeyName(8, StringTable.amo(-1404619130));
        this.imlSeals.Images.SetKeyName(9, StringTable.amo(-1404619085));
        this.imlSeals.Images.SetKeyName(10, StringTable.amo(-1404619076));
        this.imlSeals.Images.SetKeyName(11, StringTable.amo(-1404619095));
        this.imlSeals.Images.SetKeyName(12, StringTable.amo(-1404619046));
        // 
        // imlHighlights
        // 
        this.imlHighlights.ImageStream = (ImageListStreamer)resources.GetObject(StringTable.amo(-1404619065));
        this.imlHighlights.TransparentColor = Color.Transparent;
        this.imlHighlights.Images.SetKeyName(0, StringTable.amo(-1404619032));
        this.imlHighlights.Images.SetKeyName(1, StringTable.amo(-1404619236));
        // 
        // imlCards
        // 
        this.imlCards.ImageStream = (ImageListStreamer)resources.GetObject(StringTable.amo(-1404619216));
        this.imlCards.TransparentColor = Color.Transparent;
        this.imlCards.Images.SetKeyName(0, StringTable.amo(-1404627287));
        this.imlCards.Images.SetKeyName(1, StringTable.amo(-1404619180));
        this.imlCards.Images.SetKeyName(2, StringTable.amo(-1404619200));
        // 
        // imlCursors
        // 
        this.imlCursors.ImageStream = (ImageListStreamer)resources.GetObject(StringTable.amo(-1404619146));
        this.imlCursors.TransparentColor = Color.Transparent;
        this.imlCursors.Images.SetKeyName(0, StringTable.amo(-1404618863));
        this.imlCursors.Images.SetKeyName(1, StringTable.amo(-1404618878));
        this.imlCursors.Images.SetKeyName(2, StringTable.amo(-1404618866));
        this.imlCursors.Images.SetKeyName(3, StringTable.amo(-1404630433));
        this.imlCursors.Images.SetKeyName(4, StringTable.amo(-1404630455));
        // 
        // imlBackgrounds
        // 
        this.imlBackgrounds.ImageStream = (ImageListStreamer)resources.GetObject(StringTable.amo(-1404618827));
        this.imlBackgrounds.TransparentColor = Color.Transparent;
        this.imlBackgrounds.Images.SetKeyName(0, StringTable.amo(-1404630433));
        this.imlBackgrounds.Images.SetKeyName(1, StringTable.amo(-1404630455));
    }
    #endregion
}
