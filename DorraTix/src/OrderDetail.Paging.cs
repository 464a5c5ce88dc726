/*
 * Handles record paging for the order-line, pallet and case grids on the order detail form, and
 * sets up the form's localized text, button icons and filter combos when it loads. Each paging
 * click follows one order: release grid focus, validate the level, save it, fetch the requested
 * page, redraw that level's grid, then call DisableEnableBtns to refresh that level's four
 * navigation buttons. The level objects m_oOrderLine, m_oPalletDetail and m_oCaseDetail hold the
 * paging state that these handlers share. Every handler shows failures in a message box titled
 * with the localized lblDorraTix string and also passes them to ErrorLogger.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Net;
using System.IO;

namespace DorraTix
{
	public partial class OrderDetail : System.Windows.Forms.Form
	{
        #region Buttons Click Declarations
        /// <summary>
        /// Moves the case grid to its last page. It is public, unlike most of the pallet handlers,
        /// so other code can trigger the same path.
        /// </summary>
        public void btnDtlCaseLast_Click(System.Object sender, System.EventArgs e)//last
        {
            // This call sits outside the try block, so anything it throws skips the message boxes
            // and logging below and goes to the caller. The pallet handlers make the same call
            // inside their try.
            m_oCaseDetail.ViewController.RemoveFocusFromGrid(sender, "Button");
            try
            {
                // A failed validation returns without a message or a save, and the grid and
                // buttons stay as they were. Any feedback has to come from Validate itself.
                if (!m_oCaseDetail.Validate()) return;

                // Saving comes before the page fetch so that edits on the current page are stored
                // before GetlastPage replaces the data shown in the grid.
                m_oCaseDetail.Save();
                m_oCaseDetail.GetlastPage();
                DisplayCaseGrid();
                // The "Case" level name is lowercased in DisableEnableBtns and matches the "case"
                // branch there, which updates the four case buttons.
                DisableEnableBtns("Case", "Last");
            }
            catch (System.Web.Services.Protocols.SoapException sopEx)
            {
                // A SOAP fault is shown by the inner text of its Detail element, not by the
                // exception message. C# requires this catch and the WebException catch to come
                // before catch (System.Exception), because a specific type listed after its base
                // type does not compile.
                MessageBox.Show(sopEx.Detail.InnerText, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                ErrorLogger.LogException(sopEx);
            }
            catch (System.Net.WebException webex)
            {
                // Builds the message as lblWSNotFound, a space, the service Url from
                // m_oDataController, a space, then lblWSNotFound1, so the user sees which endpoint
                // failed to answer.
                MessageBox.Show(I18N.getString("lblWSNotFound") + " " + m_oDataController.Url + " " + I18N.getString("lblWSNotFound1"), I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                ErrorLogger.LogException(webex);
            }
            catch (System.Exception ex)
            {
                // Any other failure shows the raw exception message and is logged in the same way
                // as the two cases above.
                MessageBox.Show(ex.Message, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                ErrorLogger.LogException(ex);
            }
        }
        /// <summary>
        /// Moves the pallet grid to its first page with the same validate, save, fetch, redraw and
        /// button-refresh sequence as the other paging handlers.
        /// </summary>
        private void btnDtlPltFrst_Click(object sender, System.EventArgs e)//first
        {
            try
            {
                // Inside the try here, so a failure while releasing focus is shown and logged like
                // any other error in this handler.
                m_oPalletDetail.ViewController.RemoveFocusFromGrid(sender, "Button");
                if (!m_oPalletDetail.Validate()) return;

                m_oPalletDetail.Save();
                m_oPalletDetail.GetFirstPage();
                DisplayPalletGrid();
                DisableEnableBtns("Pallet", "First");
            }
            catch (System.Web.Services.Protocols.SoapException sopEx)
            {
                MessageBox.Show(sopEx.Detail.InnerText, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                ErrorLogger.LogException(sopEx);
            }
            catch (System.Net.WebException webex)
            {
                MessageBox.Show(I18N.getString("lblWSNotFound") + " " + m_oDataController.Url + " " + I18N.getString("lblWSNotFound1"), I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                ErrorLogger.LogException(webex);
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                ErrorLogger.LogException(ex);
            }
        }
        private void btnDtlPltPrev_Click(object sender, System.EventArgs e)//previous
        {
            try
            {
                m_oPalletDetail.ViewController.RemoveFocusFromGrid(sender, "Button");
                if (!m_oPalletDetail.Validate()) return;

                // If DataSetCount is -1 before the save, it is set back to -1 afterwards. This
                // means GetPrevPage always sees -1 in that case, whatever Save does to the count.
                if (m_oPalletDetail.DataSetCount == -1) { m_oPalletDetail.Save(); m_oPalletDetail.DataSetCount = -1; }
                else m_oPalletDetail.Save();

                // The page fetch runs only after a successful save. An exception from Save jumps
                // to the catches, and the grid keeps its current page.
                m_oPalletDetail.GetPrevPage();
                DisplayPalletGrid();
                DisableEnableBtns("Pallet", "Prev");
            }
            catch (System.Web.Services.Protocols.SoapException sopEx)
            {
                MessageBox.Show(sopEx.Detail.InnerText, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                ErrorLogger.LogException(sopEx);
            }
            catch (System.Net.WebException webex)
            {
                MessageBox.Show(I18N.getString("lblWSNotFound") + " " + m_oDataController.Url + " " + I18N.getString("lblWSNotFound1"), I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                ErrorLogger.LogException(webex);
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                ErrorLogger.LogException(ex);
            }
        }
        /// <summary>
        /// Advances the pallet grid one page. Unlike the previous-page handler, it does not need to
        /// keep a DataSetCount of -1 across the save.
        /// </summary>
        private void btnDtlPltNext_Click(object sender, System.EventArgs e)//Next
        {
            try
            {
                m_oPalletDetail.ViewController.RemoveFocusFromGrid(sender, "Button");
                if (!m_oPalletDetail.Validate()) return;

                m_oPalletDetail.Save();
                m_oPalletDetail.GetNextPage();
                DisplayPalletGrid();
                DisableEnableBtns("Pallet", "Next");
            }
            catch (System.Web.Services.Protocols.SoapException sopEx)
            {
                MessageBox.Show(sopEx.Detail.InnerText, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                ErrorLogger.LogException(sopEx);
            }
            catch (System.Net.WebException webex)
            {
                MessageBox.Show(I18N.getString("lblWSNotFound") + " " + m_oDataController.Url + " " + I18N.getString("lblWSNotFound1"), I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                ErrorLogger.LogException(webex);
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                ErrorLogger.LogException(ex);
            }
        }
        /// <summary>
        /// Public entry point for jumping the pallet grid to its last page. The order of steps
        /// matches the other pallet handlers.
        /// </summary>
        public void btnDtlPltLast_Click(object sender, System.EventArgs e)//Last
        {
            try
            {
                m_oPalletDetail.ViewController.RemoveFocusFromGrid(sender, "Button");
                if (!m_oPalletDetail.Validate()) return;

                m_oPalletDetail.Save();
                m_oPalletDetail.GetlastPage();

                DisplayPalletGrid();
                DisableEnableBtns("Pallet", "Last");
            }
            catch (System.Web.Services.Protocols.SoapException sopEx)
            {
                MessageBox.Show(sopEx.Detail.InnerText, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                ErrorLogger.LogException(sopEx);
            }
            catch (System.Net.WebException webex)
            {
                MessageBox.Show(I18N.getString("lblWSNotFound") + " " + m_oDataController.Url + " " + I18N.getString("lblWSNotFound1"), I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                ErrorLogger.LogException(webex);
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                ErrorLogger.LogException(ex);
            }
        }

        /// <summary>
        /// Order-line paging adds one gate before validation. ChkChngsAndSveForLnPagnatn must
        /// return true, or the click does nothing more.
        /// </summary>
        private void btnOrdrLnFrst_Click(object sender, System.EventArgs e)//first
        {
            m_oOrderLine.ViewController.RemoveFocusFromGrid(sender, "Button");
            try
            {

                // This check runs before Validate and Save. If it returns false, neither runs and
                // the page stays where it is.
                if (!ChkChngsAndSveForLnPagnatn()) return;

                if (!m_oOrderLine.Validate()) return;

                m_oOrderLine.Save();
                // The pallet section is hidden before the new order-line page is fetched. This
                // clears pallet data that belonged to a line on the page being left.
                ShowHidePallet(false);
                m_oOrderLine.GetFirstPage();
                DisplayOrderLineGrid();
                DisableEnableBtns("OrderLine", "First");
            }
            catch (System.Web.Services.Protocols.SoapException sopEx)
            {
                MessageBox.Show(sopEx.Detail.InnerText, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                ErrorLogger.LogException(sopEx);
            }
            catch (System.Net.WebException webex)
            {
                MessageBox.Show(I18N.getString("lblWSNotFound") + " " + m_oDataController.Url + " " + I18N.getString("lblWSNotFound1"), I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                ErrorLogger.LogException(webex);
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                ErrorLogger.LogException(ex);
            }
        }
		/// <summary>
		/// Chooses the four navigation buttons and the level object for a level name, then passes
		/// them to DisableEnableButtons together with the page action, such as "First", "Prev",
		/// "Next" or "Last".
		/// </summary>
		public void  DisableEnableBtns(string i_sLevelName, string i_sPageAction)
		{
			try
			{
				// The slots are filled in a fixed order: index 0 is first, 1 is previous, 2 is
				// next and 3 is last. DisableEnableButtons receives them in that order for every
				// level.
				Button[] btnArray = new Button[4];
				BaseType oLevel = null;
				
					// The name is matched case-insensitively, so "OrderLine" from the order-line
					// handlers hits the "orderline" branch. Any other name matches no branch, and
					// the array's four null entries and a null level are passed on.
					switch(i_sLevelName.ToLower())
					{
						case "orderline":
							btnArray[0] = btnOrdrLnFrst;
							btnArray[1] = btnOrdrLnPrev;
							btnArray[2] = btnOrdrLnNext;
							btnArray[3] = btnOrdrLnLast;

							oLevel = m_oOrderLine;                       
                         break;
						case "pallet":
							btnArray[0] = btnDtlPltFrst;
							btnArray[1] = btnDtlPltPrev;
							btnArray[2] = btnDtlPltNext;
							btnArray[3] = btnDtlPltLast;

							oLevel = m_oPalletDetail;							
                        break;
						case "case":
							btnArray[0] = btnDtlCaseFrst;
							btnArray[1] = btnDtlCasePrv;
							btnArray[2] = btnDtlCaseNxt;
							btnArray[3] = btnDtlCaseLast;

							oLevel = m_oCaseDetail;							
                        break;
						// The "each" branch wires the eaches buttons and m_oEachDetail in the same
						// way, although none of the click handlers here pass "each".
						case "each":
							btnArray[0] = btnDtlEachFrst;
							btnArray[1] = btnDtlEachPrev;
							btnArray[2] = btnDtlEachNext;
							btnArray[3] = btnDtlEachLast;

							oLevel = m_oEachDetail;							
                        break;					
					}
				
				// The page action string is passed through unchanged. Deciding which buttons
				// become enabled for the current page position is left to DisableEnableButtons and
				// the level object.
				DisableEnableButtons(btnArray, i_sPageAction, oLevel);
			}
			catch
			{
				// The exception goes back to the calling click handler, whose catch blocks show
				// and log it.
				throw;
			}
}
        private void btnOrdrLnPrev_Click(object sender, System.EventArgs e)//Prev
        {
            m_oOrderLine.ViewController.RemoveFocusFromGrid(sender, "Button");
            try
            {
                if (!ChkChngsAndSveForLnPagnatn()) return;

                if (!m_oOrderLine.Validate()) return;


                // Same -1 rule for the order-line level as in the pallet previous-page handler:
                // the count is forced back to -1 after the save, so GetPrevPage sees it unchanged.
                if (m_oOrderLine.DataSetCount == -1) { m_oOrderLine.Save(); m_oOrderLine.DataSetCount = -1; }
                else m_oOrderLine.Save();
                // This runs after the save and before the fetch, which matches the first-page and
                // next-page handlers.
                ShowHidePallet(false);
                m_oOrderLine.GetPrevPage();

                DisplayOrderLineGrid();
                DisableEnableBtns("OrderLine", "Prev");
            }
            catch (System.Web.Services.Protocols.SoapException sopEx)
            {
                MessageBox.Show(sopEx.Detail.InnerText, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                ErrorLogger.LogException(sopEx);
            }
            catch (System.Net.WebException webex)
            {
                MessageBox.Show(I18N.getString("lblWSNotFound") + " " + m_oDataController.Url + " " + I18N.getString("lblWSNotFound1"), I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                ErrorLogger.LogException(webex);
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                ErrorLogger.LogException(ex);
            }
        }
        private void btnOrdrLnNext_Click(object sender, System.EventArgs e)//Next
        {
            m_oOrderLine.ViewController.RemoveFocusFromGrid(sender, "Button");
            try
            {
                if (!ChkChngsAndSveForLnPagnatn()) return;
                if (!m_oOrderLine.Validate()) return;

                m_oOrderLine.Save();

                ShowHidePallet(false);
                m_oOrderLine.GetNextPage();

                DisplayOrderLineGrid();
                DisableEnableBtns("OrderLine", "Next");

            }
            catch (System.Web.Services.Protocols.SoapException sopEx)
            {
                MessageBox.Show(sopEx.Detail.InnerText, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                ErrorLogger.LogException(sopEx);
            }
            catch (System.Net.WebException webex)
            {
                MessageBox.Show(I18N.getString("lblWSNotFound") + " " + m_oDataController.Url + " " + I18N.getString("lblWSNotFound1"), I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                ErrorLogger.LogException(webex);
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                ErrorLogger.LogException(ex);
            }
        }
        /// <summary>
        /// Public last-page handler for order lines. Here ShowHidePallet(false) comes after the
        /// grid is redrawn, not before the fetch as in the other three order-line handlers.
        /// </summary>
        public void btnOrdrLnLast_Click(object sender, System.EventArgs e)//Last
        {
            m_oOrderLine.ViewController.RemoveFocusFromGrid(sender, "Button");
            try
            {

                if (!ChkChngsAndSveForLnPagnatn()) return;

                if (!m_oOrderLine.Validate()) return;

                m_oOrderLine.Save();

                // Called only after the change check, validation and save have all succeeded.
                m_oOrderLine.GetlastPage();
                DisplayOrderLineGrid();
                ShowHidePallet(false);
                DisableEnableBtns("OrderLine", "Last");
            }
            catch (System.Web.Services.Protocols.SoapException sopEx)
            {
                MessageBox.Show(sopEx.Detail.InnerText, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                ErrorLogger.LogException(sopEx);
            }
            catch (System.Net.WebException webex)
            {
                MessageBox.Show(I18N.getString("lblWSNotFound") + " " + m_oDataController.Url + " " + I18N.getString("lblWSNotFound1"), I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                ErrorLogger.LogException(webex);
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                ErrorLogger.LogException(ex);
            }
        }
        #endregion

        /// <summary>
        /// Loads the navigation icons and the localized captions for the menu, the apply button and
        /// the tabs. Every exception is passed straight to the caller.
        /// </summary>
        public void GetResources()
        {
            try
            {
                // Each path is built from the start-up folder. For example, a start-up path of
                // /opt/app gives /opt/app/RFID-Icons/First-en.GIF on Unix. A missing file makes
                // Image.FromFile throw, and the remaining assignments do not run.
                btnOrdrLnFrst.Image = Image.FromFile(Application.StartupPath + Path.DirectorySeparatorChar + "RFID-Icons" + Path.DirectorySeparatorChar + "First-en.GIF");
                btnOrdrLnPrev.Image = Image.FromFile(Application.StartupPath + Path.DirectorySeparatorChar + "RFID-Icons" + Path.DirectorySeparatorChar + "prev-en.GIF");
                btnOrdrLnNext.Image = Image.FromFile(Application.StartupPath + Path.DirectorySeparatorChar + "RFID-Icons" + Path.DirectorySeparatorChar + "next-en.GIF");
                btnOrdrLnLast.Image = Image.FromFile(Application.StartupPath + Path.DirectorySeparatorChar + "RFID-Icons" + Path.DirectorySeparatorChar + "last-en.GIF");

                // Each button gets a separate Image loaded from the same four files, so the
                // pallet, case and eaches sets repeat the order-line loads.
                btnDtlPltFrst.Image = Image.FromFile(Application.StartupPath + Path.DirectorySeparatorChar + "RFID-Icons" + Path.DirectorySeparatorChar + "First-en.GIF");
                btnDtlPltPrev.Image = Image.FromFile(Application.StartupPath + Path.DirectorySeparatorChar + "RFID-Icons" + Path.DirectorySeparatorChar + "prev-en.GIF");
                btnDtlPltNext.Image = Image.FromFile(Application.StartupPath + Path.DirectorySeparatorChar + "RFID-Icons" + Path.DirectorySeparatorChar + "next-en.GIF");
                btnDtlPltLast.Image = Image.FromFile(Application.StartupPath + Path.DirectorySeparatorChar + "RFID-Icons" + Path.DirectorySeparatorChar + "last-en.GIF");

                btnDtlCaseFrst.Image = Image.FromFile(Application.StartupPath + Path.DirectorySeparatorChar + "RFID-Icons" + Path.DirectorySeparatorChar + "First-en.GIF");
                btnDtlCasePrv.Image = Image.FromFile(Application.StartupPath + Path.DirectorySeparatorChar + "RFID-Icons" + Path.DirectorySeparatorChar + "prev-en.GIF");
                btnDtlCaseNxt.Image = Image.FromFile(Application.StartupPath + Path.DirectorySeparatorChar + "RFID-Icons" + Path.DirectorySeparatorChar + "next-en.GIF");
                btnDtlCaseLast.Image = Image.FromFile(Application.StartupPath + Path.DirectorySeparatorChar + "RFID-Icons" + Path.DirectorySeparatorChar + "last-en.GIF");
 
                btnDtlEachFrst.Image = Image.FromFile(Application.StartupPath + Path.DirectorySeparatorChar + "RFID-Icons" + Path.DirectorySeparatorChar + "First-en.GIF");
                btnDtlEachPrev.Image = Image.FromFile(Application.StartupPath + Path.DirectorySeparatorChar + "RFID-Icons" + Path.DirectorySeparatorChar + "prev-en.GIF");
                btnDtlEachNext.Image = Image.FromFile(Application.StartupPath + Path.DirectorySeparatorChar + "RFID-Icons" + Path.DirectorySeparatorChar + "next-en.GIF");
                btnDtlEachLast.Image = Image.FromFile(Application.StartupPath + Path.DirectorySeparatorChar + "RFID-Icons" + Path.DirectorySeparatorChar + "last-en.GIF");

                // The context menu must have at least four items. Three of these captions are a
                // singular label followed by the lblS string.
                contextMenu1.MenuItems[0].Text = I18N.getString("lblPRODUCT") + I18N.getString("lblS");
                contextMenu1.MenuItems[1].Text = I18N.getString("lblCompanies"); 
                contextMenu1.MenuItems[2].Text = I18N.getString("lblPallet") + I18N.getString("lblS");
                contextMenu1.MenuItems[3].Text = I18N.getString("lblCase") + I18N.getString("lblS");


                btnApply.Text = I18N.getString("lblApply");

                // Assumes tabControl1 has at least three pages, in the order pallets, cases,
                // eaches. A missing index throws ArgumentOutOfRangeException.
                tabControl1.TabPages[0].Text = I18N.getString("lblPallet") + I18N.getString("lblS");
                tabControl1.TabPages[1].Text = I18N.getString("lblCase") + I18N.getString("lblS");
                tabControl1.TabPages[2].Text = I18N.getString("lblEaches");
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Fills the level filter only when it is empty, so calling this again does not add
        /// duplicate entries.
        /// </summary>
        private void PopulateCmbLevel()
        {
            if (cmbLevel.Items.Count == 0)
            {
                cmbLevel.Items.Add(I18N.getString("lblSelect"));
                cmbLevel.Items.Add(I18N.getString("lblAll"));
                cmbLevel.Items.Add(I18N.getString("lblOrder"));
                cmbLevel.Items.Add(I18N.getString("lblOrderLine"));               
                // Index 1 is the lblAll entry, so the level filter starts at the second item, not
                // at the lblSelect placeholder at index 0.
                cmbLevel.SelectedIndex = 1;
            }
        }
        /// <summary>
        /// Runs the resource setup first. If an icon fails to load, GetResources throws, and the
        /// combo filling below is skipped for this load.
        /// </summary>
        private void OrderDetail_Load(object sender, System.EventArgs e)
        {
            try
            {
                GetResources();
                PopulateCmbLevel();

                // Unlike cmbLevel, these items are added without checking Count, so each run of
                // this handler appends all six again.
                cmbStatus.Items.Add(I18N.getString("lblSelect"));
                cmbStatus.Items.Add(I18N.getString("lblAll"));
                cmbStatus.Items.Add(I18N.getString("lblCreated"));
                cmbStatus.Items.Add(I18N.getString("lblCommissioned"));
                cmbStatus.Items.Add(I18N.getString("lblPrinted"));
                cmbStatus.Items.Add(I18N.getString("lblVerified"));
                // Index 1 again selects the lblAll entry as the default status filter.
                cmbStatus.SelectedIndex = 1;
            }
            catch (System.Web.Services.Protocols.SoapException sopEx)
            {
                MessageBox.Show(sopEx.Detail.InnerText, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                ErrorLogger.LogException(sopEx);
            }
            catch (System.Net.WebException webex)
            {
                MessageBox.Show(I18N.getString("lblWSNotFound") + " " + m_oDataController.Url + " " + I18N.getString("lblWSNotFound1"), I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                ErrorLogger.LogException(webex);
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                ErrorLogger.LogException(ex);
            }
        }
        /// <summary>
        /// Rebuilds the order-line column headers whenever the grid gets a new data source.
        /// </summary>
        private void dgOrderLine_DataSourceChanged(object sender, System.EventArgs e)
        {
            // Mono raises DataSourceChanged for an unbound grid too (on a binding context change);
            // the styles rebuilt then would raise it again without end.
            if (dgOrderLine.DataSource == null)
                return;
            try
            {
                // Header setup needs the bound data source, which is why it comes after the null
                // check above.
                initializeOrderLineColumnHeaders();
                // Calls the resize handler directly, passing the form as sender, so the new
                // columns get the same layout pass a real resize would give them.
                dgOrderLine_Resize(this, new System.EventArgs());
            }
            catch (System.Web.Services.Protocols.SoapException sopEx)
            {
                MessageBox.Show(sopEx.Detail.InnerText, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                ErrorLogger.LogException(sopEx);
            }
            catch (System.Net.WebException webex)
            {
                MessageBox.Show(I18N.getString("lblWSNotFound") + " " + m_oDataController.Url + " " + I18N.getString("lblWSNotFound1"), I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                ErrorLogger.LogException(webex);
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                ErrorLogger.LogException(ex);
            }
        }
    }
}
