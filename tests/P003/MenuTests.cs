/*
 * Checks the 作業指示 menu: its title ends with the version tag, each of four buttons opens its screen
 * as a modal dialog while the menu stays visible, and 戻る disposes the menu.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ProcessDirective;
using Tests.Support;
using Xunit;

namespace Tests.P003
{
    /// <summary>
    /// 作業指示メニュー: each button opens its screen as a dialog; 戻る ends the program.
    /// </summary>
    public class MenuTests
    {
        [Fact]
        public void Menu_OpensEachScreenAsDialog_AndBackClosesIt()
        {
            var menu = Screen.Open<ProcessDirectiveMenuForm>();
            Assert.EndsWith("[Rev " + CommonClassLib.Globals.InitParam.VERSION + "]", menu.Text);
            var screens = new Dictionary<string, Type>
            {
                { "btnRegist", typeof(RegisterForm) }, { "btnProgress", typeof(ProgressForm) },
                { "btnSummary", typeof(SummaryForm) }, { "btnRegistForSummary", typeof(SummaryRegisterForm) },
            };
            foreach (var screen in screens)
            {
                bool modal = false;
                // Every 50 ms during the click, looks for the expected visible screen and records
                // whether it is modal. It closes the screen through BeginInvoke, so the close runs
                // after the tick returns, and answers any message box Yes.
                Dialogs.Run(() => Screen.Find<Button>(menu, screen.Key).PerformClick(), 50, texts =>
                {
                    Form shown = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType() == screen.Value && f.Visible);
                    if (shown != null && !modal)
                    {
                        modal = shown.Modal;
                        shown.BeginInvoke((Action)shown.Close);
                    }
                    Dialogs.CloseOpenBoxes(texts, new[] { DialogResult.Yes });
                });
                Assert.True(modal, screen.Key);
                Assert.True(menu.Visible);
            }
            Screen.Click(menu, "btnBack");
            // 戻る must dispose the menu, not merely hide it.
            Assert.True(menu.IsDisposed);
        }
    }
}
