namespace Galbenia.Windows.Controls
{
    /// <summary>
    /// A key of a menu item, button or hot key, in the order and under the names of the
    /// server's Galbenia.Web.Script.UI.Shortcut, so a shortcut a page sends keeps its value; the
    /// Alt+letter keys and Ctrl+Enter that only the client's menus use come after them.
    /// </summary>
    public enum Shortcut
    {
        None, F1, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12, Ins, Del, ShiftIns, ShiftDel,
        CtrlIns, CtrlDel, AltBksp, CtrlA, CtrlB, CtrlC, CtrlD, CtrlE, CtrlF, CtrlG, CtrlH, CtrlI,
        CtrlJ, CtrlK, CtrlL, CtrlM, CtrlN, CtrlO, CtrlP, CtrlQ, CtrlR, CtrlS, CtrlT, CtrlU, CtrlV,
        CtrlW, CtrlX, CtrlY, CtrlZ, CtrlShiftA, CtrlShiftB, CtrlShiftC, CtrlShiftD, CtrlShiftE,
        CtrlShiftF, CtrlShiftG, CtrlShiftH, CtrlShiftI, CtrlShiftJ, CtrlShiftK, CtrlShiftL,
        CtrlShiftM, CtrlShiftN, CtrlShiftO, CtrlShiftP, CtrlShiftQ, CtrlShiftR, CtrlShiftS,
        CtrlShiftT, CtrlShiftU, CtrlShiftV, CtrlShiftW, CtrlShiftX, CtrlShiftY, CtrlShiftZ, CtrlF1,
        CtrlF2, CtrlF3, CtrlF4, CtrlF5, CtrlF6, CtrlF7, CtrlF8, CtrlF9, CtrlF10, CtrlF11, CtrlF12,
        ShiftF1, ShiftF2, ShiftF3, ShiftF4, ShiftF5, ShiftF6, ShiftF7, ShiftF8, ShiftF9, ShiftF10,
        ShiftF11, ShiftF12, AltF1, AltF2, AltF3, AltF4, AltF5, AltF6, AltF7, AltF8, AltF9, AltF10,
        AltF11, AltF12, Alt0, Alt1, Alt2, Alt3, Alt4, Alt5, Alt6, Alt7, Alt8, Alt9, Ctrl0, Ctrl1,
        Ctrl2, Ctrl3, Ctrl4, Ctrl5, Ctrl6, Ctrl7, Ctrl8, Ctrl9, AltB, AltC, AltE, AltH, AltJ, AltS,
        AltV, CtrlEnter,
    }
}
