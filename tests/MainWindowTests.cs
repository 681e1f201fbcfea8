/*
 * Drives FormMain's employee and group lists through their controls and private handlers. The
 * search box, state combo and group checklist filter the employee grid, and Delete key presses
 * remove groups and employees from the grid and the database. Each test saves rows directly, then
 * calls LoadGroups so the form shows them.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using TallaLor;
using Xunit;

namespace Tests
{
    public class MainWindowTests
    {
        [Fact]
        public void FiltersAndSearchAndStateAndGroupsButOrAmongGroups()
        {
            FormMain form = Helpers.StartMain();
            PersonGroup kho = Helpers.AddGroup("Kho"), office = Helpers.AddGroup("Văn phòng"), guard = Helpers.AddGroup("Bảo vệ");
            Helpers.AddPerson("Nguyễn Văn An", States.Vao, kho);
            Helpers.AddPerson("Nguyễn Thị Bình", States.RaNgoaiLe, office);
            Helpers.AddPerson("Trần Đức Cường", States.Vao, office);
            Helpers.AddPerson("Nguyễn Hữu Dũng", States.Vao, guard);
            Helpers.Call(form, "LoadGroups");
            Assert.Equal(4, Helpers.ListedNames(form).Length);

            // Search ignores accents: "nguyen" matches the three Nguyễn names but not Cường.
            Helpers.Get<TextBox>(form, "txt_search").Text = "nguyen";
            Assert.Equal(new[] { "Nguyễn Văn An", "Nguyễn Thị Bình", "Nguyễn Hữu Dũng" }, Helpers.ListedNames(form));
            // Index 2 keeps only RaNgoaiLe and index 1 only Vao, on top of the search.
            Helpers.Get<ComboBox>(form, "cb_state").SelectedIndex = 2;
            Assert.Equal(new[] { "Nguyễn Thị Bình" }, Helpers.ListedNames(form));
            Helpers.Get<ComboBox>(form, "cb_state").SelectedIndex = 1;
            Assert.Equal(new[] { "Nguyễn Văn An", "Nguyễn Hữu Dũng" }, Helpers.ListedNames(form));

            CheckedListBox groups = Helpers.Get<CheckedListBox>(form, "clb_groups");
            // Checking office leaves nobody: its Vao member Cường fails the search, and Bình is
            // not Vao.
            groups.SetItemChecked(groups.Items.IndexOf(groups.Items.Cast<PersonGroup>().First(g => g.id == office.id)), true);
            Assert.Empty(Helpers.ListedNames(form));
            // Adding kho brings in An, so checked groups combine with OR while search and state
            // still narrow.
            groups.SetItemChecked(groups.Items.IndexOf(groups.Items.Cast<PersonGroup>().First(g => g.id == kho.id)), true);
            Assert.Equal(new[] { "Nguyễn Văn An" }, Helpers.ListedNames(form));

            Helpers.Get<TextBox>(form, "txt_search").Text = "đức";
            Helpers.Get<ComboBox>(form, "cb_state").SelectedIndex = 0;
            // Index 0 lets every state pass, and "đức" matches the accented name within the groups
            // still checked.
            Assert.Equal(new[] { "Trần Đức Cường" }, Helpers.ListedNames(form));
        }

        [Fact]
        public void GroupAddedEditedOnceThenDeletedAfterAskingWithItsMemberCount()
        {
            FormMain form = Helpers.StartMain();
            Helpers.AddPerson("Nguyễn Văn An", "", null);
            Helpers.Call(form, "LoadGroups");
            Helpers.Call(form, "btn_addGroup_Click", null, EventArgs.Empty);
            DataGridView grid = Helpers.Get<DataGridView>(form, "dgv_group");
            // The name cell is found by its bound property; setting it saves the group, and a
            // single database row shows it was stored once.
            grid.Rows[0].Cells[grid.Columns.Cast<DataGridViewColumn>().First(c => c.DataPropertyName == "name").Index].Value = "Kho";

            Assert.Equal("Kho", PersonGroupMgr.LoadPersonGroup().Rows.Cast<System.Data.DataRow>().Single()["name"]);
            DataGridView persons = Helpers.Get<DataGridView>(form, "dgv_person");
            // Column 12 is the group column; writing the group name there assigns the employee to
            // its id.
            persons.Rows[0].Cells[12].Value = "Kho";
            int groupID = ((PersonGroup)grid.Rows[0].DataBoundItem).id;
            Assert.Equal(groupID, PersonMgr.LoadPersons(null, "", "").Single().personGroup_id);

            string question = null;
            // Ask is replaced so no dialog opens; it records the question and answers yes. The
            // field is static, so the stub stays for later tests.
            FormMain.Ask = text => { question = text; return true; };
            grid.Rows[0].Selected = true;
            Helpers.Call(form, "dgv_group_KeyDown", grid, new KeyEventArgs(Keys.Delete));

            // The question names the group and its member count.
            Assert.Contains("\"Kho\" có 1 nhân viên", question);
            Assert.Equal(0, PersonGroupMgr.LoadPersonGroup().Rows.Count);
            Assert.Empty(Helpers.Get<CheckedListBox>(form, "clb_groups").Items);
        }

        [Fact]
        public void DeletedEmployeeIsGoneFromTheList()
        {
            FormMain form = Helpers.StartMain();
            Helpers.AddPerson("Nguyễn Văn An", "", null);
            Helpers.AddPerson("Lê Thị Bình", "", null);
            Helpers.Call(form, "LoadGroups");
            DataGridView persons = Helpers.Get<DataGridView>(form, "dgv_person");
            persons.Rows[0].Selected = true;
            // The private handler gets a Delete key event with the first row selected.
            Helpers.Call(form, "dgv_person_KeyDown", persons, new KeyEventArgs(Keys.Delete));

            Assert.Equal(new[] { "Lê Thị Bình" }, Helpers.ListedNames(form));
            Assert.Single(PersonMgr.LoadPersons(null, "", ""));
        }
    }
}
