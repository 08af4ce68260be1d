// Stand-in for DevComponents DotNetBar written for this project: style objects. They only hold
// values (cosmetic); getters that designer code chains through always return non-null objects.
using System;
using System.ComponentModel;
using System.Drawing;

namespace DevComponents.DotNetBar
{
    /// <summary>Visual style of an element (background, borders, text). Values are kept, not rendered.</summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class ElementStyle
    {
        public ElementStyle() { }
        public string Name { get; set; }
        public string Class { get; set; } = "";
        public string Description { get; set; }
        public eCornerType CornerType { get; set; }
        public int CornerDiameter { get; set; }
        public Color BackColor { get; set; } = Color.Empty;
        public Color BackColor2 { get; set; } = Color.Empty;
        public eColorSchemePart BackColorSchemePart { get; set; }
        public eColorSchemePart BackColor2SchemePart { get; set; }
        public int BackColorGradientAngle { get; set; }
        public Image BackgroundImage { get; set; }
        public eStyleBackgroundImage BackgroundImagePosition { get; set; }
        public Color BorderColor { get; set; } = Color.Empty;
        public eStyleBorderType Border { get; set; }
        public int BorderWidth { get; set; }
        public eStyleBorderType BorderTop { get; set; }
        public eStyleBorderType BorderBottom { get; set; }
        public eStyleBorderType BorderLeft { get; set; }
        public eStyleBorderType BorderRight { get; set; }
        public int BorderTopWidth { get; set; }
        public int BorderBottomWidth { get; set; }
        public int BorderLeftWidth { get; set; }
        public int BorderRightWidth { get; set; }
        public Color BorderTopColor { get; set; } = Color.Empty;
        public eColorSchemePart BorderTopColorSchemePart { get; set; }
        public Color TextColor { get; set; } = Color.Empty;
        public eColorSchemePart TextColorSchemePart { get; set; }
        public eStyleTextAlignment TextAlignment { get; set; }
        public eStyleTextAlignment TextLineAlignment { get; set; }
        public Color TextShadowColor { get; set; } = Color.Empty;
        public Point TextShadowOffset { get; set; }
        public bool WordWrap { get; set; }
        public Font Font { get; set; }
        public int PaddingTop { get; set; }
        public int PaddingBottom { get; set; }
        public int PaddingLeft { get; set; }
        public int PaddingRight { get; set; }
        public int MarginTop { get; set; }
        public int MarginBottom { get; set; }
        public int MarginLeft { get; set; }
        public int MarginRight { get; set; }
        public void Reset() { }
        public override string ToString() => Name ?? "(ElementStyle)";
    }

    /// <summary>A colour that may come from a colour-scheme part.</summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class ColorEx
    {
        public Color Color { get; set; } = Color.Empty;
        public eColorSchemePart ColorSchemePart { get; set; }
    }

    /// <summary>Item/panel style used by PanelEx and PanelDockContainer.</summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class ItemStyle
    {
        public StringAlignment Alignment { get; set; }
        public ColorEx BackColor1 { get; } = new ColorEx();
        public ColorEx BackColor2 { get; } = new ColorEx();
        public ColorEx BorderColor { get; } = new ColorEx();
        public ColorEx ForeColor { get; } = new ColorEx();
        public int GradientAngle { get; set; }
        public eBorderType Border { get; set; }
        public eBorderSide BorderSide { get; set; } = eBorderSide.All;
        public int BorderWidth { get; set; } = 1;
        public int CornerDiameter { get; set; }
        public eCornerType CornerType { get; set; }
        public Image BackgroundImage { get; set; }
        public Font Font { get; set; }
        public bool WordWrap { get; set; }
        public string Class { get; set; } = "";
    }

    /// <summary>Texts the ribbon shows in its own menus and dialogs.</summary>
    public class RibbonLocalization
    {
        public string MaximizeRibbonText { get; set; } = "&Maximize the Ribbon";
        public string MinimizeRibbonText { get; set; } = "Mi&nimize the Ribbon";
        public string QatAddItemText { get; set; } = "&Add to Quick Access Toolbar";
        public string QatCustomizeMenuLabel { get; set; } = "<b>Customize Quick Access Toolbar</b>";
        public string QatCustomizeText { get; set; } = "&Customize Quick Access Toolbar...";
        public string QatDialogAddButton { get; set; } = "&Add >>";
        public string QatDialogCancelButton { get; set; } = "Cancel";
        public string QatDialogCaption { get; set; } = "Customize Quick Access Toolbar";
        public string QatDialogCategoriesLabel { get; set; } = "&Choose commands from:";
        public string QatDialogOkButton { get; set; } = "OK";
        public string QatDialogPlacementCheckbox { get; set; } = "&Place Quick Access Toolbar below the Ribbon";
        public string QatDialogRemoveButton { get; set; } = "&Remove";
        public string QatPlaceAboveRibbonText { get; set; } = "&Place Quick Access Toolbar above the Ribbon";
        public string QatPlaceBelowRibbonText { get; set; } = "&Place Quick Access Toolbar below the Ribbon";
        public string QatRemoveItemText { get; set; } = "&Remove from Quick Access Toolbar";
    }
}

namespace DevComponents.DotNetBar.Metro.ColorTables
{
    /// <summary>Base colours for the Metro colour generator (cosmetic).</summary>
    public class MetroColorGeneratorParameters
    {
        public MetroColorGeneratorParameters() { }
        public MetroColorGeneratorParameters(System.Drawing.Color canvasColor, System.Drawing.Color baseColor)
        { CanvasColor = canvasColor; BaseColor = baseColor; }
        public System.Drawing.Color CanvasColor { get; set; }
        public System.Drawing.Color BaseColor { get; set; }
    }
}

namespace DevComponents.DotNetBar.Metro
{
    /// <summary>Placeholder so that <c>using DevComponents.DotNetBar.Metro;</c> resolves.</summary>
    public static class MetroInfo { }
}

namespace DevComponents.DotNetBar.Rendering
{
    /// <summary>Colours of a SuperTabControl's tab strip (cosmetic).</summary>
    public class SuperTabColorTable
    {
        public System.Drawing.Color InnerBorder { get; set; }
        public System.Drawing.Color OuterBorder { get; set; }
    }
}

namespace DevComponents.WinForms.Controllers
{
    /// <summary>Placeholder so that <c>using DevComponents.WinForms.Controllers;</c> resolves.</summary>
    public static class ControllerInfo { }
}
