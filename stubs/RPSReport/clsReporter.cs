// Stand-in for the reporting library RPSReport (vendor): the reporter the main window starts its reports
// with. Each report opens in a plain window: the panel or system report names what it is for, and the list
// report shows the rows it is handed (the TextMatrix of the program's list array).
using System;
using System.Reflection;
using System.Windows.Forms;

namespace RPSReport
{
    public class clsReporter
    {
        public string PanelGUID { get; set; }

        public void StartPanelReport() { Show("Panel report", "Panel: " + PanelGUID, null); }
        public void StartAccountNoteReport() { Show("Account note report", "Panel: " + PanelGUID, null); }
        public void StartSystemNoteReport() { Show("System note report", string.Empty, null); }

        public void StartListReport(object oFlexArray, string sReportHeader)
        {
            FieldInfo field = oFlexArray == null ? null : oFlexArray.GetType().GetField("TextMatrix");
            Show(sReportHeader, string.Empty, field == null ? null : field.GetValue(oFlexArray) as string[,]);
        }

        private static void Show(string title, string text, string[,] rows)
        {
            Form report = new Form { Text = title, Width = 640, Height = 400, StartPosition = FormStartPosition.CenterScreen };
            if (rows != null)
            {
                DataGridView grid = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, ColumnCount = rows.GetLength(1) };
                for (int r = 0; r < rows.GetLength(0); r++)
                {
                    object[] cells = new object[rows.GetLength(1)];
                    for (int c = 0; c < cells.Length; c++)
                        cells[c] = rows[r, c];
                    grid.Rows.Add(cells);
                }
                report.Controls.Add(grid);
            }
            report.Controls.Add(new Label { Dock = DockStyle.Top, Text = text });
            report.Show();
        }
    }
}
