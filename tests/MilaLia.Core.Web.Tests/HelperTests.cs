/*
 * Checks the small extension helpers on their own inputs. SubSonic aggregates and database names
 * come from a column and a connection string. DataGridView helpers move and select rows, page and
 * sort. ComboBox helpers bind enums, yes/no pairs and lists, and skip repeated values. Other
 * helpers read the caller's IP through proxy headers, find, focus and dispose controls, and move
 * ListView items. Grid builds one-column grids whose rows carry their value as Tag. ControlIn sets
 * Context.Current before it makes a control, so helpers that read the current context see the one
 * the test chose.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Web;
using Gizmox.WebGUI.Forms;
using Gizmox.WebGUI.Server;
using MilaLia.Core.Shared;
using MilaLia.Core.Web.Extensions;
using MilaLia.Core.Web.Extensions.UI;
using SubSonic;
using Xunit;

namespace MilaLia.Core.Web.Tests
{
    public class HelperTests
    {
        [Fact]
        public void SubSonicHelpers_BuildAggregates_AndNameTheDatabase()
        {
            var column = new TableSchema.TableColumn();
            // Each helper keeps the column and sets the function. The alias is null when none is
            // given.
            var aggregates = new[] { column.Group("turma"), column.Count(), column.Max("maior"), column.Min(), column.Sum("total") };
            var table = new TableSchema.Table
            {
                Provider = new DataProvider { DefaultConnectionString = "Data Source=srv;Initial Catalog=Escola;Integrated Security=True" },
                QualifiedName = "[dbo].[Alunos]",
            };

            Assert.Equal(new[] { AggregateFunction.GroupBy, AggregateFunction.Count, AggregateFunction.Max, AggregateFunction.Min, AggregateFunction.Sum }, aggregates.Select(a => a.AggregateType).ToArray());
            Assert.Equal(new[] { "turma", null, "maior", null, "total" }, aggregates.Select(a => a.Alias));
            Assert.All(aggregates, a => Assert.Same(column, a.Column));
            // The database name is taken from Initial Catalog and put in front of the qualified
            // table name.
            Assert.Equal("Escola.[dbo].[Alunos]", table.QualifiedNameDb());
            // The Database keyword also gives the name.
            Assert.Equal("Notas", new DataProvider { DefaultConnectionString = "Server=srv;Database=Notas" }.DbName());
        }

        /// <summary>
        /// Each value is both the row's single cell and its Tag, so GetTags can be checked against
        /// the same values.
        /// </summary>
        static DataGridView Grid(params object[] values)
        {
            var grid = new DataGridView();
            grid.Columns.Add(new DataGridViewColumn());
            foreach (var value in values)
                grid.Rows[grid.Rows.Add(value)].Tag = value;
            return grid;
        }

        static object[] Values(DataGridView grid) { return grid.Rows.Select(r => r.Cells[0].Value).ToArray(); }

        [Fact]
        public void GridHelpers_MoveSelectAndPage()
        {
            var grid = Grid("a", "b", "c", "d");
            Assert.True(grid.HasRows());
            Assert.Equal("d", grid.LastRow().Cells[0].Value);

            // "a" is taken from index 0 and put at index 2, giving b, c, a, d.
            grid.MoveRow(0, 2);
            Assert.Equal(new object[] { "b", "c", "a", "d" }, Values(grid));
            grid.CurrentPage = 3;
            // "d" moves to the top and becomes the selected current row. The page goes from 3 back
            // to 1, the page that holds row 0.
            grid.MoveRowAndSelectWithPagging(3, 0);
            Assert.Equal(new object[] { "d", "b", "c", "a" }, Values(grid));
            Assert.True(grid.CurrentRow.Selected);
            Assert.Same(grid.Rows[0], grid.CurrentRow);
            Assert.Equal(1, grid.CurrentPage);
            grid.SelectAndSetCurrentRow(2);
            Assert.Same(grid.Rows[2], grid.CurrentRow);
            Assert.Equal(new[] { "d", "b", "c", "a" }, grid.Rows.GetTags<string>());

            grid.Clear();
            Assert.False(grid.HasRows());
            // Selecting on an empty grid must not throw.
            grid.SelectAndSetCurrentRow(0);
        }

        [Fact]
        public void GridPaging_FollowsTheLineAndTheHeight()
        {
            var grid = Grid(Enumerable.Range(0, 10).Cast<object>().ToArray());
            grid.ItemsPerPage = 10;
            // Without internal paging, the page does not change.
            grid.SetPageToLine(25);
            Assert.Equal(1, grid.CurrentPage);
            grid.UseInternalPaging = true;
            grid.SetPageToLine(25);
            Assert.Equal(3, grid.CurrentPage);

            grid.Height = 200;
            grid.ColumnHeadersHeight = 25;
            // With a height of 200 and a 25 header, the page size becomes six rows.
            grid.CalculatePageSize();
            Assert.Equal(6, grid.ItemsPerPage);
        }

        [Fact]
        public void SortIntegerColumn_OrdersNumbers_AndFallsBackToTextForOthers()
        {
            var grid = Grid("10", "9", "100", "2");
            grid.SortIntegerColumn(grid.Columns[0], ListSortDirection.Ascending);
            // Numeric order, where a text sort would put "10" and "100" before "2".
            Assert.Equal(new object[] { "2", "9", "10", "100" }, Values(grid));
            grid.SortIntegerColumn(grid.Columns[0], ListSortDirection.Descending);
            Assert.Equal(new object[] { "100", "10", "9", "2" }, Values(grid));

            var mixed = Grid("b", "10", "a");
            mixed.SortIntegerColumn(mixed.Columns[0], ListSortDirection.Ascending);
            // Once a value is not a number, the sort falls back to ordinal text order.
            Assert.Equal(new object[] { "10", "a", "b" }, Values(mixed));
        }

        [Fact]
        public void SkipCellClick_OnlyForAValidRowWithACurrentRow()
        {
            var grid = Grid("a", "b");
            // No row is current yet, so the click is skipped.
            Assert.True(grid.SkipCellClick(new DataGridViewCellEventArgs(0, 1)));
            grid.SelectAndSetCurrentRow(1);
            Assert.False(grid.SkipCellClick(new DataGridViewCellEventArgs(0, 1)));
            // Row 2 is past the last row, and -1 is the header row, so both are skipped.
            Assert.True(grid.SkipCellClick(new DataGridViewCellEventArgs(0, 2)));
            Assert.True(grid.SkipCellClick(new DataGridViewCellEventArgs(0, -1)));
        }

        class Aluno
        {
            public int Numero { get; set; }
            public string Nome { get; set; }
        }

        [Fact]
        public void ComboHelpers_BindTablesEnumsYesNoAndLists()
        {
            var combo = new ComboBox();

            combo.BindToEnum<DownloadContentType>();
            combo.SelectedIndex = 1;
            // The enum's value is the selected value, and its content-type text is shown. Index 1
            // is Pdf.
            Assert.Equal(DownloadContentType.Pdf, (DownloadContentType)combo.SelectedValue);
            Assert.Equal("application/pdf", ((DataRowView)combo.SelectedItem)[combo.DisplayMember]);

            combo.BindToSimNao();
            combo.SelectedIndex = 1;
            // Each row holds the text and its boolean. Index 1 is the "Não"/false row.
            Assert.Equal(new object[] { "Não", false }, ((DataRowView)combo.SelectedItem).Row.ItemArray);
            Assert.Equal(false, combo.SelectedValue);

            combo.BindTo(new[] { new Aluno { Numero = 7, Nome = "Ana" }, new Aluno { Numero = 9, Nome = "Rui" } }, a => a.Nome, a => a.Numero);
            combo.SelectedIndex = 1;
            // DisplayMember is the name of the property the expression picks.
            Assert.Equal("Nome", combo.DisplayMember);
            Assert.Equal(9, combo.SelectedValue);
        }

        [Fact]
        public void SkipSelectedValueChanged_SkipsNoSelectionAndTheSameValue()
        {
            var combo = new ComboBox();
            combo.BindToSimNao();

            // Nothing is selected yet, so there is nothing to handle.
            Assert.True(combo.SkipSelectedValueChanged<DataRowView>());
            combo.SelectedIndex = 0;
            Assert.False(combo.SkipSelectedValueChanged<DataRowView>());
            // The helper remembers the last value, so the same value again is skipped.
            Assert.True(combo.SkipSelectedValueChanged<DataRowView>());
            combo.SelectedIndex = 1;
            Assert.False(combo.SkipSelectedValueChanged<DataRowView>());
            // While binding, before ValueMember applies, the value is still the row itself.
            Assert.True(new ComboBox { DataSource = combo.DataSource, SelectedIndex = 0 }.SkipSelectedValueChanged<DataRowView>());
        }

        /// <summary>
        /// The button takes no context of its own. GetCallerIP reads Context.Current, which is set
        /// here.
        /// </summary>
        static Control ControlIn(Context context)
        {
            Context.Current = context;
            return new Button();
        }

        [Fact]
        public void GetCallerIP_PrefersTheProxyHeaders_ThenTheHostAddress()
        {
            var all = new Browser("X-Forwarded-For", "10.0.0.1, 10.0.0.2", "True-Client-IP", "10.0.0.3", "CF-Connecting-IP", "10.0.0.4");
            // CF-Connecting-IP wins over True-Client-IP, which wins over X-Forwarded-For.
            Assert.Equal("10.0.0.4", ControlIn(new Context("s", all.Context())).GetCallerIP());
            Assert.Equal("10.0.0.3", new Browser("X-Forwarded-For", "10.0.0.1", "True-Client-IP", "10.0.0.3").Context().Request.GetCallerIP());
            // X-Forwarded-For is returned whole, with both addresses.
            Assert.Equal("10.0.0.1, 10.0.0.2", new Context("s", new Browser("X-Forwarded-For", "10.0.0.1, 10.0.0.2").Context()).GetCallerIPByContext());
            // With no proxy header, the request's host address is used.
            Assert.Equal("127.0.0.1", new Context("s", new Browser().Context()).GetCallerIP());
        }

        [Fact]
        public void GetCallerIP_NamesTheMissingPart()
        {
            // Each missing piece along control, context, HttpContext and request gives its own
            // marker instead of an IP.
            Assert.Equal("no_control", ((Control)null).GetCallerIP());
            Assert.Equal("no_context", ControlIn(null).GetCallerIP());
            Assert.Equal("no_httpcontext", ControlIn(new Context("s")).GetCallerIP());
            Assert.Equal("no_request", ((HttpRequest)null).GetCallerIP());
        }

        [Fact]
        public void ControlHelpers_FindDisposeAndFocus()
        {
            Context.Current = new Context("s");
            var form = new TimetableForm();
            var disposed = new List<object>();
            foreach (var c in new Control[] { form.Horario }.Concat(form.Horario.Controls))
                c.Disposed += (sender, e) => disposed.Add(sender);

            var after = form.FindControl<Button>("btnWeekAfter");
            Assert.Equal("»", after.Text);
            // FindControl matches both the name and the type, so a Label with that name is not
            // found.
            Assert.Null(form.FindControl<Label>("btnWeekAfter"));
            after.FocusSure();
            // FocusSure records the button as focused on the current context.
            Assert.Same(after, Context.Current.Focused);
            var count = 1 + form.Horario.Controls.Count;
            form.DisposeChildren();
            // The container and every direct child of it are disposed, one event each.
            Assert.Equal(count, disposed.Count);
        }

        [Fact]
        public void ListViewHelpers_MoveAddAndSaveWidths()
        {
            var list = new ListView();
            // A list with no columns gives an empty width list.
            Assert.Empty(list.SaveColumnWidths());
            list.Columns.Add(new ColumnHeader { Width = 80 });
            list.Columns.Add(new ColumnHeader { Width = 120 });
            list.AddItem("1", "Ana");
            list.AddItem("2", "Rui");
            list.AddItem("3", "Eva");

            list.MoveItem(2, 0);

            // MoveItem(2, 0) takes the third item to the front.
            Assert.Equal(new[] { "3", "1", "2" }, list.Items.Select(i => i.SubItems[0]));
            // AddItem puts the key in the first sub-item and the text in the second.
            Assert.Equal(new[] { "3", "Eva" }, list.Items[0].SubItems);
            Assert.Equal(new[] { 80, 120 }, list.SaveColumnWidths());
        }
    }
}
