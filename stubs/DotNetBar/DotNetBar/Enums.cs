// Stand-in for DevComponents DotNetBar written for this project: enumerations used by the callers.
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public enum eDotNetBarStyle { OfficeXP, Office2003, VS2005, Office2007, Office2010, Windows7, Metro, Office2013, VS2012, Office2016, OfficeMobile2014, StyleManagerControlled }
    public enum eStyle { Office2007Blue, Office2007Silver, Office2007Black, Office2007VistaGlass, Office2010Silver, Office2010Blue, Office2010Black, Windows7Blue, VisualStudio2010Blue, Office2013, VisualStudio2012Light, VisualStudio2012Dark, Metro, Office2016 }
    public enum eCornerType { Inherit, Square, Rounded, Diagonal }
    public enum eColorSchemePart
    {
        None, BarBackground, BarBackground2, BarCaptionBackground, BarCaptionBackground2, BarCaptionInactiveBackground,
        BarCaptionInactiveBackground2, BarCaptionInactiveText, BarCaptionText, BarDockedBorder, BarFloatingBorder,
        BarPopupBackground, BarPopupBorder, BarStripeColor, CustomizeBackground, CustomizeBackground2, CustomizeText,
        DockSiteBackColor, DockSiteBackColor2, ItemBackground, ItemBackground2, ItemCheckedBackground, ItemCheckedBackground2,
        ItemCheckedBorder, ItemCheckedText, ItemDisabledBackground, ItemDisabledText, ItemExpandedBackground, ItemExpandedBackground2,
        ItemExpandedBorder, ItemExpandedShadow, ItemExpandedText, ItemHotBackground, ItemHotBackground2, ItemHotBorder, ItemHotText,
        ItemPressedBackground, ItemPressedBackground2, ItemPressedBorder, ItemPressedText, ItemSeparator, ItemSeparatorShade, ItemText,
        MenuBackground, MenuBackground2, MenuBarBackground, MenuBarBackground2, MenuBorder, MenuSide, MenuSide2, MenuUnusedBackground,
        MenuUnusedSide, MenuUnusedSide2, PanelBackground, PanelBackground2, PanelBorder, PanelText, ExplorerBarBackground, ExplorerBarBackground2
    }
    public enum eStyleBorderType { None, Solid, Dash, Dot, DashDot, DashDotDot, Double, Etched, Raised, Lowered }
    public enum eStyleTextAlignment { Near, Center, Far }
    public enum eStyleBackgroundImage { Stretch, Center, Tile, TopLeft, TopRight, BottomLeft, BottomRight }
    public enum eBorderType { None, Bump, Etched, Raised, Sunken, SingleLine, DoubleLine, RaisedInner }
    public enum eBorderSide { None = 0, Left = 1, Right = 2, Top = 4, Bottom = 8, All = 15 }
    public enum eButtonColor { Flat, BlueWithBackground, Orange, OrangeWithBackground, Blue, Magenta, MagentaWithBackground, Office2007WithBackground, BlueOrb }
    public enum eButtonStyle { Default, TextOnlyAlways, ImageAndText }
    public enum eButtonTextAlignment { Center, Left, Right }
    public enum eImagePosition { Left, Right, Top, Bottom }
    public enum eItemAlignment { Near, Far, Center }
    public enum eHorizontalItemsAlignment { Left, Center, Right }
    public enum eHotTrackingStyle { Default, None, Color, Image, Underline }
    public enum eGrabHandleStyle { None, Office2003, Office2003SingleLine, ResizeHandle, Caption, CaptionTaskPane, CaptionDotted, StripeFlat, Stripe, SingleLine, DoubleLine, DoubleThinLine, Standard }
    public enum eLayoutType { Toolbar, TaskList, DockContainer }
    public enum eMenuVisibility { VisibleAlways, VisibleIfRecentlyUsed }
    public enum eOrientation { Horizontal, Vertical }
    public enum ePopupSide { Default, Left, Right, Top, Bottom }
    public enum eBarType { Toolbar, MenuBar, StatusBar, DockWindow }
    public enum eTabStripAlignment { Top, Bottom, Left, Right }
    public enum eTooltipColor { Default, Blue, Yellow, Green, Black, BlueMist, Red, Silver, Lemon, Orange, Office2003, System, Gray, Magenta, Apple, Tan }
    public enum eWizardButtonState { Auto, True, False }
    public enum eTaskDialogIcon { None, Information, Help, Exclamation, Warning, Stop, Error, QuestionBox, BlueStop, CheckMark, Delete, Hand, Question, ShieldOk, ShieldHelp, ShieldStop, ShieldWarning }
    [System.Flags]
    public enum eTaskDialogButton { None = 0, Ok = 1, Yes = 2, No = 4, Cancel = 8, Retry = 16, Close = 32 }
    public enum eTaskDialogResult { None, Ok, Yes, No, Cancel, Retry, Close, Custom1, Custom2, Custom3 }

    /// <summary>Keyboard shortcuts; each value is the WinForms <see cref="Keys"/> combination it stands for.</summary>
    public enum eShortcut
    {
        None = 0,
        F1 = (int)Keys.F1, F2 = (int)Keys.F2, F3 = (int)Keys.F3, F4 = (int)Keys.F4, F5 = (int)Keys.F5, F6 = (int)Keys.F6,
        F7 = (int)Keys.F7, F8 = (int)Keys.F8, F9 = (int)Keys.F9, F10 = (int)Keys.F10, F11 = (int)Keys.F11, F12 = (int)Keys.F12,
        Del = (int)Keys.Delete, Ins = (int)Keys.Insert,
        AltA = (int)(Keys.Alt | Keys.A), AltB = (int)(Keys.Alt | Keys.B), AltC = (int)(Keys.Alt | Keys.C), AltD = (int)(Keys.Alt | Keys.D),
        AltE = (int)(Keys.Alt | Keys.E), AltF = (int)(Keys.Alt | Keys.F), AltG = (int)(Keys.Alt | Keys.G), AltH = (int)(Keys.Alt | Keys.H),
        AltI = (int)(Keys.Alt | Keys.I), AltJ = (int)(Keys.Alt | Keys.J), AltK = (int)(Keys.Alt | Keys.K), AltL = (int)(Keys.Alt | Keys.L),
        AltM = (int)(Keys.Alt | Keys.M), AltN = (int)(Keys.Alt | Keys.N), AltO = (int)(Keys.Alt | Keys.O), AltP = (int)(Keys.Alt | Keys.P),
        AltQ = (int)(Keys.Alt | Keys.Q), AltR = (int)(Keys.Alt | Keys.R), AltS = (int)(Keys.Alt | Keys.S), AltT = (int)(Keys.Alt | Keys.T),
        AltU = (int)(Keys.Alt | Keys.U), AltV = (int)(Keys.Alt | Keys.V), AltW = (int)(Keys.Alt | Keys.W), AltX = (int)(Keys.Alt | Keys.X),
        AltY = (int)(Keys.Alt | Keys.Y), AltZ = (int)(Keys.Alt | Keys.Z),
        AltDown = (int)(Keys.Alt | Keys.Down), AltUp = (int)(Keys.Alt | Keys.Up), AltLeft = (int)(Keys.Alt | Keys.Left), AltRight = (int)(Keys.Alt | Keys.Right),
        AltF4 = (int)(Keys.Alt | Keys.F4),
        CtrlA = (int)(Keys.Control | Keys.A), CtrlC = (int)(Keys.Control | Keys.C), CtrlF = (int)(Keys.Control | Keys.F), CtrlN = (int)(Keys.Control | Keys.N),
        CtrlO = (int)(Keys.Control | Keys.O), CtrlP = (int)(Keys.Control | Keys.P), CtrlS = (int)(Keys.Control | Keys.S), CtrlV = (int)(Keys.Control | Keys.V),
        CtrlX = (int)(Keys.Control | Keys.X), CtrlY = (int)(Keys.Control | Keys.Y), CtrlZ = (int)(Keys.Control | Keys.Z),
        CtrlDel = (int)(Keys.Control | Keys.Delete), CtrlIns = (int)(Keys.Control | Keys.Insert),
        ShiftDel = (int)(Keys.Shift | Keys.Delete), ShiftIns = (int)(Keys.Shift | Keys.Insert), Enter = (int)Keys.Enter, Escape = (int)Keys.Escape
    }
}
