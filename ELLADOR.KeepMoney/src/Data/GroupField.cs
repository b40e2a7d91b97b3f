using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using ELLADOR.KeepMoney.Util;
using System.Diagnostics;

namespace ELLADOR.KeepMoney.Data {
    /// <summary>
    /// Wraps one row of the Groups table. Groups form a tree through ParentGroupId, where 0 marks a
    /// root.
    /// </summary>
    public class GroupField {
        private DataRow dRow = null;
        private bool add = false;
        private int index = 0;

        /// <summary>
        /// group's datarow as settings.
        /// </summary>
        public GroupField(DataRow row) {
            dRow = row;
        }

        /// <summary>
        /// add datarow to datatable - Groups
        /// </summary>
        public void AddNewRowToDataTable() {
            if (!add) return;

            KMData.DataTableGroups.Rows.Add(dRow);
            fields.Add(this);

            add = false;
        }

        /// <summary>
        /// The new group stays outside the table until AddNewRowToDataTable is called.
        /// </summary>
        public GroupField(int parentGroupId, string text, bool income) {
            this.dRow = KMData.DataTableGroups.NewRow();
            dRow["ParentGroupId"] = parentGroupId;
            dRow["Name"] = text;
            dRow["IorE"] = income;

            add = true;
        }

        /// <summary>
        /// Gets or Sets Group note.
        /// </summary>
        public string Note {
            get { return (string)dRow["Note"]; }
            set { dRow["Note"] = value; }
        }

        /// <summary>
        /// Gets group field id
        /// </summary>
        public int Id {
            get { return (int)dRow["Id"]; }
        }

        /// <summary>
        /// Gets or Sets Group's parent id.
        /// </summary>
        public int ParentGroupId {
            get { return (int)dRow["ParentGroupId"]; }
            set { dRow["ParentGroupId"] = value; }
        }

        /// <summary>
        /// Gets or Sets Group's name
        /// </summary>
        public string Name {
            get { return (string)dRow["Name"]; }
            set { dRow["Name"] = value; }
        }

        /// <summary>
        /// Gets or Sets Group's type. 
        /// IorE为true 收入 为false 支出
        /// </summary>
        public bool IorE {
            get { return (bool)dRow["IorE"]; }
            set { dRow["IorE"] = value; }
        }

        /// <summary>
        /// Never it's index as comobox's items in entry form.
        /// </summary>
        public int Index {
            get { return index; }
        }

        /// <summary>
        /// Gets or Sets group's icon index
        /// </summary>
        public int IconIndex {
            get { return (int)dRow["IconIndex"]; }
            set { dRow["IconIndex"] = value; }
        }

        /// <summary>
        /// remove group field
        /// </summary>
        /// <param name="removeEntryField">when true then remove all entry field</param>
        public void Remove(bool removeEntryField) {
            // Child groups are removed first, depth-first, so no row is left pointing at a removed
            // parent.
            List<GroupField> subGroups = fields.FindAll(
                    delegate(GroupField gf) { return gf.ParentGroupId == Id; }
                );
            foreach (GroupField field in subGroups) {
                field.Remove(removeEntryField);
            }

            // When false, the group's entries stay and keep this GroupId.
            if (removeEntryField) {
                List<EntryField> entries = EntryField.GetEntryField.FindAll(
                delegate(EntryField ef) { return ef.GroupId == Id; }
                );

                foreach (EntryField field in entries) {
                    field.Remove();
                }
            }

            // Rember : remove the entry at last
            KMData.DataTableGroups.Rows.Remove(dRow);
            fields.Remove(this);
        }

        /// <summary>
        /// 组 高性能
        /// </summary>
        private static List<GroupField> fields = new List<GroupField>();
        /// <summary>
        /// 获取组域
        /// </summary>
        public static List<GroupField> GetGroupField{
            get {
                if (fields.Count == 0) {
                    foreach (DataRow row in KMData.DataTableGroups.Rows) {
                        fields.Add(new GroupField(row));
                    }
                    Debug.Assert(fields.Count != 0, "GroupField");
                }
                return fields;
            }
        }

        /// <summary>
        /// 获取组类型，true 收入 false 支出
        /// </summary>
        /// <param name="groupId"></param>
        /// <returns></returns>
        public static bool GetGroupType(int groupId) {
            // Needs GetGroupField loaded. An unknown id makes Find return null, and reading IorE
            // then throws.
            Debug.Assert(fields.Count != 0);
            return fields.Find(delegate(GroupField f) {
                return f.Id == groupId;
            }).IorE;
        }

        /// <summary>
        /// 获取所有子GroupIds 不包含自身
        /// </summary>
        /// <param name="parentGroupId"></param>
        /// <returns></returns>
        public static List<int> GetAllSubGroupIds(int parentGroupId) {
            List<int> groupIds = new List<int>();
            foreach (DataRow row in KMData.GetAllSubGroupRows(parentGroupId)) {
                groupIds.Add((int)row["Id"]);
            }
            return groupIds;
        }

        /// <summary>
        /// combox 显示名
        /// </summary>
        /// <param name="fields"></param>
        /// <returns></returns>
        public static string[] GetGroupNames(List<GroupField> fields) {
            List<string> comboxItems = new List<string>();

            foreach (GroupField gf in fields) {
                // Roots are listed first and each one is followed by its subtree. index records
                // the combobox position so a selection maps back to its group.
                if (gf.ParentGroupId == 0) {
                    gf.index = comboxItems.Count;
                    comboxItems.Add(gf.Name);
                    if (fields.Find((GroupField f) => { return f.ParentGroupId == gf.Id; }) != null)
                        ReFillGroups(1, gf.Id, fields, comboxItems);
                }
            }
            return comboxItems.ToArray();
        }

        private static void ReFillGroups(int level, int parentGroupId, List<GroupField> fields, List<string> comboxItems) {
            StringBuilder indent = new StringBuilder();
            for (int i = 0; i < level; i++) {
                // Each level adds "..". Example: a level-2 group named Food shows as "....Food".
                indent.Append("..");
            }
            foreach (GroupField gf in fields.FindAll((GroupField gfield) => { return gfield.ParentGroupId == parentGroupId; })) {
                gf.index = comboxItems.Count;
                comboxItems.Add(indent.ToString() + gf.Name);
                if (fields.Find((GroupField f) => { return f.ParentGroupId == gf.Id; }) != null)
                    ReFillGroups(level + 1, gf.Id, fields, comboxItems);
            }
            indent.Remove(0, indent.Length);
        }

        /// <summary>
        /// Gets the default group field, when
        /// income is true Gets income group field.
        /// Else Gets expenses group field.
        /// </summary>
        /// <returns>No selection null</returns>
        public static GroupField GetDefaultGroup(bool income) {
            // Looks first for a root group of the requested type, then for any group of that type.
            // Id -1 is always excluded.
            DataRow[] rows = KMData.DataTableGroups.Select("Id <> -1 and ParentGroupId = 0 and IorE = " + income.ToString());
            DataRow row = rows.Length > 0 ? rows[0] : null;

            if (row == null) {
                rows = KMData.DataTableGroups.Select("Id <> -1 and IorE = " + income.ToString());
                row = rows.Length > 0 ? rows[0] : null;
            }

            if (row == null) {
                Debug.Assert(false, income ? LanguageUtil.缺乏收入群组 : LanguageUtil.缺乏支出群组);
                return null;
            }

            // Returns a new wrapper, not the cached instance from fields.
            return new GroupField(row);
        }
    }
}
