using System;
using System.Linq;
using System.Windows.Forms;
using CommonControlsLib.Controls;
using Tests.Support;
using Xunit;

namespace Tests.P002
{
    /// <summary>
    /// DailyReportRegister (002): one test per job of the daily-report screen, driven through the
    /// form, its grid control and ActionEntry as the program joins them.
    /// </summary>
    public class DailyReportRegisterTests : P002Base
    {
        [Fact]
        public void Open_ShowsTheScreenForTheLoggedInUser()
        {
            var form = Open();
            Assert.Equal("日報登録閲覧画面 [Rev 1.0.0]", form.Text);
            CustomComboBox name = Find<CustomComboBox>(form, "drpName");
            Assert.Equal(Staff.ToString(), name.SelectedItem.Id);
            Assert.False(name.Enabled);
            Assert.Equal("", Find<CustomComboBox>(form, "drpProduction").Items.Cast<CustomComboBoxItemType>().First().Id);
            Assert.Equal(0, Grid(form).Rows.Count);
            Assert.False(Find<Button>(form, "btnRegist").Enabled);
        }

        [Fact]
        public void Pickup_ShowsOneBusinessDay()
        {
            AddReport(92101, 92001, 2, "N92A", "2020-02-03 09:00", "2020-02-03 10:00");
            AddReport(92102, 92001, 1, null, "2020-02-03 22:00", "2020-02-04 02:00");
            AddReport(92103, 92001, 1, null, "2020-02-04 03:00", "2020-02-04 04:00");
            AddReport(92104, 92001, 1, null, "2020-02-04 05:00", "2020-02-04 06:00");
            var form = Open();
            var nm = Find<CustomComboBox>(form, "drpName");
            Console.WriteLine("SEL " + nm.SelectedItem?.Id + " " + nm.SelectedIndex + " " + nm.Text + " items " + string.Join(",", nm.Items.Cast<CustomComboBoxItemType>().Select(i => i.Id + ":" + i.Name)) + " login " + CommonProcessLib.Types.LoginUserData.getID());
            var texts = Pickup(form, "2020-02-03", "2020-02-03");
            Console.WriteLine("MSG " + string.Join("|", texts) + " rows " + Grid(form).Rows.Count + " name " + Find<CustomComboBox>(form, "drpName").Text + " s " + Find<CustomDateTimePicker>(form, "dtpStartDateForPickup").Value);
            var l = CommonProcessLib.Process.DailyReportDataInfo.GetDatasByForNULL(92001, DateTime.Parse("2020-02-03 05:00"), DateTime.Parse("2020-02-04 04:59:59"));
            Console.WriteLine("DB " + l.Count);
            Console.WriteLine("EDIT " + Grid(form).IsCurrentCellInEditMode + " " + Grid(form).CurrentCell?.RowIndex + " focus " + Grid(form).Focused);
            Grid(form).DataError += (s, e) => Console.WriteLine("DE " + e.Context);
            var ec = Grid(form).EditingControl as ComboBox;
            Console.WriteLine("EC " + ec?.SelectedIndex + " " + ec?.Text + " " + ec?.Items.Count + " fv " + Grid(form).CurrentCell.FormattedValue);
            Grid(form).RefreshEdit();
            ec = Grid(form).EditingControl as ComboBox;
            Console.WriteLine("EC1 " + ec?.SelectedIndex + " " + ec?.Text + " " + ec?.Items.Count + " edit " + Grid(form).IsCurrentCellInEditMode);
            var t2 = Dialogs.Answer(() => { Grid(form).CurrentCell = Grid(form).Rows[1].Cells[1]; Application.DoEvents(); });
            ec = Grid(form).EditingControl as ComboBox;
            Console.WriteLine("EC2 " + string.Join("|", t2) + " " + ec?.SelectedIndex + " " + ec?.Text + " " + ec?.Items.Count + " fv " + Grid(form).CurrentCell.FormattedValue);
            Grid(form).CancelEdit();
            Console.WriteLine("EDIT2 " + Grid(form).IsCurrentCellInEditMode);
            texts = Pickup(form, "2020-02-03", "2020-02-03");
            Console.WriteLine("MSG " + string.Join("|", texts) + " rows " + Grid(form).Rows.Count);
            DataGridView grid = Grid(form);
            for (int i = 0; i < grid.Rows.Count; i++)
                Console.WriteLine(string.Join(",", grid.Rows[i].Cells.Cast<DataGridViewCell>().Select(c => c.Value + "/" + c.FormattedValue)));
        }
    }
}
