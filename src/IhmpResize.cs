using System.Windows.Forms;
using System.Collections.Generic;
using System;
using System.IO;
using System.Diagnostics;
namespace Milavik.Ihmp
{
	/// <summary>
	/// Scales a form and its child controls from a reference rectangle to a target one, one factor
	/// for widths and one for heights. Each call works on a fresh instance, so the saved bounds
	/// belong to a single pass.
	/// </summary>
	public class IhmpResize
	{
		/// <summary>
		/// Bounds of every control as they were before scaling. Each pass scales from these saved
		/// values, so the sizes set during that pass never feed back into later factors.
		/// </summary>
		private Dictionary<Control, System.Drawing.Rectangle> _Pos = new Dictionary<Control, System.Drawing.Rectangle>();
		/// <summary>
		/// When set, ResizeForm uses this rectangle as the screen instead of the working area of
		/// the form's screen.
		/// </summary>
		static public System.Drawing.Rectangle? s_rectThisScreenInital = null;
		/// <summary>
		/// Reference size that coordinates are divided by. It starts at 800x600, but every entry
		/// point replaces it before any scaling happens.
		/// </summary>
		private System.Drawing.Rectangle _RectScreenRef = new System.Drawing.Rectangle(0, 0, 800, 600);
		private Form _ParentForm;
		private System.Drawing.Rectangle _RectThisScreen;
		/// <summary>
		/// Scales only the children of ctrl. Controls in listeAIgnorer are skipped, along with
		/// their whole subtree, because the recursion into a child happens only after the ignore
		/// check.
		/// </summary>
		public static void ResizeChildrenControls(Control ctrl, StringWriter strWr, System.Drawing.Rectangle rectScreenRef, System.Drawing.Rectangle rectThisScreen, List<Control> listeAIgnorer = null)
		{
			IhmpResize res = new IhmpResize();
			res.resizeChildrenControls(ctrl, strWr, rectScreenRef, rectThisScreen, listeAIgnorer);
		}
		/// <summary>
		/// Precondition: ctrl must have a Form somewhere among its ancestors. Otherwise the walk up
		/// the Parent chain reaches null and throws.
		/// </summary>
		private void resizeChildrenControls(Control ctrl, StringWriter strWr, System.Drawing.Rectangle rectScreenRef, System.Drawing.Rectangle rectThisScreen, List<Control> listeAIgnorer = null)
		{
			Form parentForm = null;
			{
				var ancestor = ctrl;
				while (!(ancestor is Form)) {
					ancestor = ancestor.Parent;
				}
				parentForm = ((Form)ancestor);
			}
			// The whole parent form is saved, not just ctrl. That way every descendant of ctrl has
			// an entry in _Pos before resizeControls looks it up.
			_Pos.Clear();
			_RectScreenRef = rectScreenRef;
			//Sauvegarde de la position initiale des controles
			savePosControls(parentForm);

			//Redimensionnement
			_RectThisScreen = rectThisScreen;

			// The ignore list is passed only to this top level. The recursive calls inside
			// resizeControls do not pass it on, so it filters only ctrl's direct children.
			resizeControls(ctrl, strWr, listeAIgnorer);
		}
		/// <summary>
		/// The form is scaled to the working area before it is maximized. Child layout is therefore
		/// already proportional when the window state changes.
		/// </summary>
		public static void MaximizeForm(Form form, StringWriter strWr)
		{
			IhmpResize res = new IhmpResize();
			// Do replaces the reference with the form's current client rectangle, so the scale
			// factor is target client size over current client size.
			res.Do(form, Screen.GetWorkingArea(form), strWr);

			// The form is placed at the origin before maximizing, so it does not keep its old
			// offset.
			form.Location = new System.Drawing.Point(0, 0);
			form.MaximizeBox = true;
			form.WindowState = FormWindowState.Maximized;

		}
		/// <summary>
		/// Redimensionne la forme passée en paramètre 
		/// en tenant compte de la taille de l'écran
		/// </summary>
		/// <param name="strWr">
		/// flux permettant d'indiquer les incohérences 
		/// dans le descripteur du Writer
		/// </param>
		/// <remarks></remarks>
		public static void ResizeForm(Form form, StringWriter strWr)
		{
			//Pour obtenir une homogénité des écrans, 
			//on veut utiliser la résolution 800x600
			System.Drawing.Rectangle rectInital = new System.Drawing.Rectangle(0, 0, 800, 600);
			// Bounds are treated as if designed for 800x600 and stretched to the screen. Example:
			// with a 1600x900 screen, a form of 400x300 becomes 800x450.
			System.Drawing.Rectangle rectScreen;
			// The centre is captured before resizing so the form can be re-centred on the same
			// point afterwards.
			System.Drawing.Point ptCenterF = new System.Drawing.Point(form.Left + form.Bounds.Width / 2, form.Top + form.Bounds.Height / 2);
			// A preset screen rectangle takes priority over the live working area.
			if (IhmpResize.s_rectThisScreenInital == null) {
				rectScreen = System.Windows.Forms.Screen.GetWorkingArea(form);
			} else {
				rectScreen = (System.Drawing.Rectangle)IhmpResize.s_rectThisScreenInital;
			}

			IhmpResize res = new IhmpResize();
			// Multiplication comes before the integer division so small values are not truncated
			// to zero first. The X and Y computed here are ignored, because Do uses only the width
			// and height.
			res.Do(form, new System.Drawing.Rectangle(form.Bounds.X * rectScreen.Width / rectInital.Width, form.Bounds.Y * rectScreen.Height / rectInital.Height, 
				   form.Bounds.Width * rectScreen.Width / rectInital.Width, form.Bounds.Height * rectScreen.Height / rectInital.Height), strWr);
			//Repositionnemnet de la forme (en la centrant)
			form.Left = ptCenterF.X - form.Bounds.Width / 2;
			// The new top-left corner is the old centre minus half the new size. Example: centre
			// 400 with a new width of 600 gives Left = 100.
			form.Top = ptCenterF.Y - form.Bounds.Height / 2;

		}
		/// <summary>
		/// Redimensionne la forme passée en paramètre 
		/// en tenant compte de la taille de la forme donnée en paramètre
		/// </summary>
		/// <param name="rectForm">
		/// Taille de la fenêtre qui sera mise dans form
		/// </param>
		/// <param name="strWr">
		/// flux permettant d'indiquer les incohérences 
		/// dans le descripteur du Writer
		/// </param>
		/// <remarks></remarks>
		private void Do(Form parentForm, System.Drawing.Rectangle rectForm, StringWriter strWr)
		{
			// The instance may be reused, so the saved bounds are cleared. Otherwise
			// Dictionary.Add in savePosControls would throw on a control seen before.
			_Pos.Clear();
			_ParentForm = parentForm;
			// The client rectangle is captured before the resize. Client area is used rather than
			// outer bounds because children are laid out inside the client area.
			_RectScreenRef = _ParentForm.ClientRectangle;

			//Sauvegarde de la position initiale des controles
			savePosControls(_ParentForm);

			//Redimensionnement de la form
			_ParentForm.Size = new System.Drawing.Size(rectForm.Width, rectForm.Height);
			//Taille de la form
			_RectThisScreen = _ParentForm.ClientRectangle;

			// Since Sqrt(h*h) equals h, this is just the height ratio. Example: a client height
			// going from 600 to 900 with a 10pt font gives 900/600*10*0.9 = 13.5pt.
			double dFontSize = Math.Sqrt(Convert.ToDouble(_RectThisScreen.Height * _RectThisScreen.Height)) / Math.Sqrt(Convert.ToDouble(_RectScreenRef.Height * _RectScreenRef.Height)) * parentForm.Font.Size * 0.9;
			// Bold is added to whatever style the font already has.
			parentForm.Font = new System.Drawing.Font(parentForm.Font.FontFamily, (float)dFontSize, parentForm.Font.Style | System.Drawing.FontStyle.Bold);
			//Redimensionnement des controles
			resizeControls(_ParentForm, strWr);
		}
		/// <summary>
		/// Sauvegarde la position et les tailles des controles
		/// </summary>
		/// <param name="ctrl">Parent de tous les controles par défaut la "form"</param>
		/// <remarks></remarks>
		private void savePosControls(Control ctrl)
		{
			// Add throws if the same control appears twice, which is why callers clear _Pos first.
			_Pos.Add(ctrl, ctrl.Bounds);

			// Depth-first over the whole tree, so any descendant can be looked up later.
			foreach (Control c in ctrl.Controls) {
				savePosControls(c);
			}
		}
		/// <summary>
		/// Redimensionne de maniere recursif les controles en fonction de leur parent
		/// </summary>
		/// <param name="ctrl"></param>
		/// <param name="strWr">
		/// flux permettant d'indiquer les incohérences 
		/// dans le descripteur du Writer
		/// </param>
		/// <remarks></remarks>
		private void resizeControls(Control ctrl, StringWriter strWr, List<Control> listeAIgnorer = null)
		{
			// Scales each child's saved bounds by the target/reference ratios, then recurses.
			// Reference sizes of zero would cause a division by zero.
			foreach (Control c in ctrl.Controls) {
				//Ignorer le control passé
				if (listeAIgnorer != null && listeAIgnorer.Contains(c)) continue;

				//Contrainte : AutoScaleMode à Inherit
				if (strWr != null && c is ContainerControl && ((ContainerControl)c).AutoScaleMode != System.Windows.Forms.AutoScaleMode.Inherit && ((ContainerControl)c).AutoScaleMode != System.Windows.Forms.AutoScaleMode.None)
					strWr.Write(string.Format("La propriété AutoScaleMode de l'objet {0} ne peut valoir que 'Inherit' ou 'None'.", c.Name));
				// Throws KeyNotFoundException for a control that was added after savePosControls
				// ran.
				System.Drawing.Rectangle rectTemp = _Pos[c];
				// Integer arithmetic: the multiplication comes first and the result truncates
				// toward zero. Example: X 100 with widths 1024/800 gives 128.
				rectTemp.X = rectTemp.X * _RectThisScreen.Width / _RectScreenRef.Width;
				rectTemp.Width = rectTemp.Width * _RectThisScreen.Width / _RectScreenRef.Width;
				rectTemp.Y = rectTemp.Y * _RectThisScreen.Height / _RectScreenRef.Height;
				rectTemp.Height = rectTemp.Height * _RectThisScreen.Height / _RectScreenRef.Height;
				c.Bounds = rectTemp;
				// Row and column sizes are scaled by the same factors. Percent and AutoSize styles
				// are scaled numerically too, even though their values are not pixels.
				if (c is TableLayoutPanel) {
					foreach (RowStyle cRow in ((TableLayoutPanel)c).RowStyles) {
						cRow.Height = cRow.Height * _RectThisScreen.Height / _RectScreenRef.Height;
					} 
					foreach (ColumnStyle cCol in ((TableLayoutPanel)c).ColumnStyles) {
						cCol.Width = cCol.Width * _RectThisScreen.Width / _RectScreenRef.Width;
					}
				}
				//Redimenssionnemnt de la police         
				if (!object.ReferenceEquals(c.Parent.Font, c.Font)) {
					double dFontSize = Math.Sqrt(Convert.ToDouble(_RectThisScreen.Height * _RectThisScreen.Height)) / Math.Sqrt(Convert.ToDouble(_RectScreenRef.Height * _RectScreenRef.Height)) * c.Font.Size * 0.9;
					c.Font = new System.Drawing.Font(c.Font.FontFamily, (float)dFontSize, c.Font.Style);
				}

				// The ignore list is not passed on, so nested controls are always scaled.
				resizeControls(c, strWr);
			}
		}
	}
}
