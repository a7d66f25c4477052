using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace Milavik.Ihmp
{
    /// <summary>
    /// Classe permettant de manager le menu Système de la fenêtre. Pour accéder à cette
    /// classe, il faut utiliser la méthode FromForm(form). On utilie ensuite cette classe
    /// pour ajouter des éléments au système, modifier des items ...
    /// </summary>
    public class SystemMenu
    {
        #region Handle de system menu
        /// <summary>
        /// Handle du menu de la fenêtre 
        /// </summary>
        private IntPtr m_SysMenu = IntPtr.Zero;

        #endregion
        #region Méthodes API
        /// <summary>
        /// Méthode API de récupération du Menu système d'une fenêtre
        /// </summary>
        /// <param name="WindowHandle">Handle de la fenêtre</param>
        /// <param name="bReset">Le menu doit être resetter ?</param>
        /// <returns>Handle du menu de la fenêtre</returns>
        [DllImport("USER32", EntryPoint = "GetSystemMenu", SetLastError = true, CharSet = CharSet.Unicode, ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
        private static extern IntPtr apiGetSystemMenu(IntPtr WindowHandle, int bReset);

        /// <summary>
        /// Méthode API d'ajout d'éléments au menu système d'une fenêtre
        /// </summary>
        /// <param name="MenuHandle">Handle du menu de la fenêtre</param>
        /// <param name="Flags">flags associés à l'élement du menu</param>
        /// <param name="NewID">ID du nouvel élement</param>
        /// <param name="Item">Nom de l'élément du mennu</param>
        /// <returns>Non nul en cas de succès de l'opération</returns>
        [DllImport("USER32", EntryPoint = "AppendMenuW", SetLastError = true, CharSet = CharSet.Unicode, ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
        private static extern int apiAppendMenu(IntPtr MenuHandle, int Flags, int NewID, string Item);
        /// <summary>
        /// Méthode API d'inserion d'éléments au menu système d'une fenêtre
        /// </summary>
        /// <param name="hMenu">Handle du menu de la fenêtre</param>
        /// <param name="Position">position ou sera inséré le nouvel élément</param>
        /// <param name="Flags">flags associés à l'élement du menu</param>
        /// <param name="NewId">Id associé à l'élement du menu</param>
        /// <param name="Item">Nom de l'élément</param>
        /// <returns>Non nul en cas de succès de l'opération</returns>
        [DllImport("USER32", EntryPoint = "InsertMenuW", SetLastError = true, CharSet = CharSet.Unicode, ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
        private static extern int apiInsertMenu(IntPtr hMenu, int Position, int Flags, int NewId, string Item);
        /// <summary>
        /// Méthode API de suppression d'élements du menu système d'une fenêtre
        /// </summary>
        /// <param name="hMenu">Handle du menu de la fenêtre</param>
        /// <param name="Position">Position de l'élement du menu à supprimer</param>
        /// <param name="Flags">flags attribués a l'élément du menu</param>
        /// <returns>Non nul en cas de succès de l'opération</returns>
        [DllImport("USER32", EntryPoint = "RemoveMenu", SetLastError = true, CharSet = CharSet.Unicode, ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
        private static extern int apiRemoveMenu(IntPtr hMenu, int Position, int Flags);
        /// <summary>
        /// Méthode API de modification d'éléments du menu système d'une fenêtre
        /// </summary>
        /// <param name="hMenu">Handle du menu de la fenêtre</param>
        /// <param name="Position">Position de l'élement du menu à modifier</param>
        /// <param name="Flags">flags attribués a l'élément du menu</param>
        /// <param name="id"></param>
        /// <param name="Item">Nouveau nom de l'élément</param>
        /// <returns></returns>
        [DllImport("USER32", EntryPoint = "ModifyMenuW", SetLastError = true, CharSet = CharSet.Unicode, ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
        private static extern int apiModifyMenu(IntPtr hMenu, int Position, int Flags, int id, string Item);
        /// <summary>
        /// Méthode API de vérification d'élements du menu système d'une fenêtre
        /// </summary>
        /// <param name="hMenu">Handle du menu de la fenêtre</param>
        /// <param name="id">Id de l'élement du menu à vérifier</param>
        /// <param name="Flags">flags attribués a l'élément du menu permettant de le
        /// vérifier</param>
        /// <returns></returns>
        [DllImport("USER32", EntryPoint = "CheckMenuItem", SetLastError = true, CharSet = CharSet.Unicode, ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
        private static extern int apiCheckMenuItem(IntPtr hMenu, int id, int Flags);
        #endregion

        #region Méthodes d'instance de SystemMenu

        /// <summary>
        /// Méthode permettant d'ajouter ou supprimer une coche à la position d'un élément du menu.
        /// </summary>
        /// <param name="Pos">Position de l'élement du menu</param>
        /// <param name="check">Ajout ou retrait de la coche</param>
        public void CheckMenu(int Pos, bool check)
        {
            // The position argument is read as a zero-based index because mfByPosition is combined
            // with the check state; passing a command ID here would target the wrong item.
            if (check)
                apiCheckMenuItem(m_SysMenu, Pos, (int)(ItemFlags.mfChecked | ItemFlags.mfByPosition));
            else
                apiCheckMenuItem(m_SysMenu, Pos, (int)(ItemFlags.mfUnchecked | ItemFlags.mfByPosition));
        }
        /// <summary>
        /// Méthode permettant de modifier un élément du menu.
        /// </summary>
        /// <param name="Pos">Position de l'élement du menu</param>
        /// <param name="Item">Nouveau nom de l'élément du menu</param>
        /// <returns>True si la modification a été effectuée avec succès</returns>
        public bool ModifyMenu(int Pos, string Item)
        {
            // The item keeps its command ID, so its clicks can still be told apart by ID.
            int id = Pos;
            // Flags are zero, so Pos is read as a command ID rather than as a position, unlike
            // RemoveMenu and InsertMenu.
            return apiModifyMenu(m_SysMenu, Pos, 0, id, Item) != 0;
        }
        /// <summary>
        /// Méthode permettant de supprimer un élément du menu.
        /// </summary>
        /// <param name="Pos">Position de l'élement du menu</param>
        /// <returns>True si la suppression a été effectuée avec succès</returns>
        public bool RemoveMenu(int Pos)
        {
            // RemoveMenu returns nonzero when it succeeds.
            return apiRemoveMenu(m_SysMenu, Pos, (int)ItemFlags.mfByPosition) != 0;
        }
        /// <summary>
        /// Méthode permettant de d'insérer un séparateur au menu.
        /// </summary>
        /// <param name="Pos">Position de l'élement à insérer</param>
        /// <returns>True si l'insertion a été effectuée avec succès</returns>
        public bool InsertSeparator(int Pos)
        {
            // The empty text and zero ID are placeholders that Windows ignores for a separator.
            return InsertMenu(Pos, (ItemFlags.mfSeparator | ItemFlags.mfByPosition), 0, "");
        }
        /// <summary>
        /// Méthode permettant d'insérer un element au menu.
        /// </summary>
        /// <param name="Pos">Position de l'élement à insérer</param>
        /// <param name="ID">Id de l'élement à insérer</param>
        /// <param name="Item">Nom de l'élement à insérer</param>
        /// <returns>True si l'insertion a été effectuée avec succès</returns>
        public bool InsertMenu(int Pos, int ID, string Item)
        {
            // Adds only mfByPosition, so Pos is a zero-based index in the current menu and every
            // later item shifts down by one.
            return InsertMenu(Pos, ItemFlags.mfByPosition,ID, Item);
        }
        /// <summary>
        ///  Méthode permettant d'insérer un element au menu.
        /// </summary>
        /// <param name="Pos">Position de l'élement à insérer</param>
        /// <param name="Flags">Flags devant être atribué à l'élement à insérer</param>
        /// <param name="ID">Id de l'élement à insérer</param>
        /// <param name="Item">Nom de l'élement à insérer</param>
        /// <returns>True si l'insertion a été effectuée avec succès</returns>
        public bool InsertMenu(int Pos, ItemFlags Flags,int ID, string Item)
        {
            // The flag enum is cast to int for the native call, so any combination of ItemFlags
            // values passes straight through unchanged.
            return apiInsertMenu(m_SysMenu, Pos, (int)Flags, ID, Item) != 0;
        }
        /// <summary>
        ///  Méthode permettant d'ajouter un séparateur au menu.
        /// </summary>
        /// <returns>True si l'ajout a été effectuée avec succès</returns>
        public bool AppendSeparator()
        {
            // A separator carries no command, which is why the ID is zero and the text empty.
            return AppendMenu(0, "", ItemFlags.mfSeparator);
        }
        /// <summary>
        ///  Méthode permettant d'ajouter un élement au menu.
        /// </summary>
        /// <param name="ID">Id de l'élement à insérer</param>
        /// <param name="Item">Nom de l'élement à insérer</param>
        /// <returns>True si l'ajout a été effectuée avec succès</returns>
        public bool AppendMenu(int ID, string Item)
        {
            // mfUnchecked is used as the default flag, so the item is added as a plain text entry
            // with no check mark.
            return AppendMenu(ID, Item, ItemFlags.mfUnchecked);
        }
        /// <summary>
        /// Méthode permettant d'ajouter un élement au menu.
        /// </summary>
        /// <param name="ID">Id de l'élement à insérer</param>
        /// <param name="Item">Nom de l'élement à insérer</param>
        /// <param name="Flags">Flags devant être atribué à l'élement à insérer</param>
        /// <returns>True si l'ajout a été effectué avec succès</returns>
        public bool AppendMenu(int ID, string Item, ItemFlags Flags)
        {
            // Same convention as the other wrappers: a nonzero return is read as success.
            return apiAppendMenu(m_SysMenu, (int)Flags, ID, Item) != 0;
        }

        #endregion
        #region Méthodes statiques
        /// <summary>
        /// Retourner une instance de <see cref="SystemMenu"/> représentant le menu
        /// associé à la fenêtre donnée en paramètre.
        /// </summary>
        /// <param name="Frm">Form</param>
        /// <returns>Instance de SysMenu associé à la fenêtre</returns>
        /// <exception cref="NoSystemMenuException">Une erreur s'est produite lors de la récupération du menu système</exception>
        public static SystemMenu FromForm(Form Frm)
        {
            // The handle is only obtainable through this factory, so every instance holds a menu
            // from GetSystemMenu.
            SystemMenu Res = new SystemMenu();
            // Reading Frm.Handle creates the window handle if it does not yet exist, so this may
            // be called before the form is shown.
            Res.m_SysMenu = apiGetSystemMenu(Frm.Handle, 0);
            // A form without a system menu yields a null handle; the exception stops callers from
            // working on an unusable instance.
            if (Res.m_SysMenu == IntPtr.Zero)
                throw new NoSystemMenuException();
            return Res;
        }
        /// <summary>
        /// Méthode permettant de réinitialise le menu système à sa configuration initiale.
        /// </summary>
        /// <param name="Frm">Form</param>
        public static void ResetSystemMenu(Form Frm)
        {
            // Passing 1 makes Windows restore the default system menu; the returned handle is
            // discarded, so existing SystemMenu instances for this form may hold a stale handle
            // afterwards.
            apiGetSystemMenu(Frm.Handle, 1);
        }
        /// <summary>
        /// Méthode permettant de vérifier qu'un id est valide ou non.
        /// </summary>
        /// <param name="ID">L'id à vérifier</param>
        /// <returns>True si l'id est valide.</returns>
        public static bool VerifyItemID(int ID)
        {
            // User command IDs must stay above zero and below 0xF000, the range Windows reserves
            // for its own system commands (SC_ values); for example 0xEFFF passes and 0xF000
            // fails.
            return ((ID < 0xF000) && (ID > 0x0));
        }
        #endregion
    }
}
