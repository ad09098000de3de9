using System.Diagnostics;
using System.Resources;

[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
[DebuggerNonUserCode()]

sealed class StringResources {

    private static System.Resources.ResourceManager resourceMan;

    private static System.Globalization.CultureInfo resourceCulture;

    internal StringResources() {
    }

    internal static System.Resources.ResourceManager ResourceManager() {
        if (object.ReferenceEquals(resourceMan, null)) {
            System.Resources.ResourceManager temp = new System.Resources.ResourceManager(StringTable.amo(-1404617702), typeof(StringResources).Assembly);
            resourceMan = temp;
        }
        return resourceMan;
    }

    internal static System.Globalization.CultureInfo GetCulture() {
        return resourceCulture;
    }

    internal static void SetCulture(System.Globalization.CultureInfo culture) {
        resourceCulture = culture;
    }
}
