// Stand-in for the ETABS API (namespace ETABSv1); NOT the ETABS API. See cOAPI.cs.
// Database tables. The model holds only the tables put in through editing: SetTableForEditingArray
// stages a whole table (version, field keys, records as one row-major array), ApplyEditedTables
// stores every staged table in place of any held under the same key, and GetTableForDisplayArray
// reads a stored table back. A table's name is its key. No table is made from the rest of the
// model, and analysis and design make none.

using System.Collections.Generic;

namespace ETABSv1
{
    public class cDatabaseTables
    {
        internal class Table
        {
            public string Key;
            public int Version;
            public string[] Fields;
            public int Records;
            public string[] Data;
        }

        internal readonly List<Table> Tables = new List<Table>();
        private readonly List<Table> edited = new List<Table>();

        /// <summary>
        /// The stored tables' keys and names. Each was put in by import, so each is reported as
        /// importable (import type 1).
        /// </summary>
        public int GetAvailableTables(ref int numberTables, ref string[] tableKey, ref string[] tableName, ref int[] importType)
        {
            tableKey = Names.List(Tables, t => t.Key, ref numberTables);
            tableName = (string[])tableKey.Clone();
            importType = Tables.ConvertAll(t => 1).ToArray();
            return 0;
        }

        /// <summary>
        /// A stored table's version, fields and records (fieldsKeysIncluded holds the fields, and
        /// tableData numberRecords rows of them). All fields and all records are given: the asked
        /// fields and group are taken and not used. Fails for a key not held.
        /// </summary>
        public int GetTableForDisplayArray(string tableKey, ref string[] fieldKeyList, string groupName, ref int tableVersion,
            ref string[] fieldsKeysIncluded, ref int numberRecords, ref string[] tableData)
        {
            Table table = Names.Find(Tables, t => t.Key, tableKey);
            if (table == null)
                return 1;
            tableVersion = table.Version;
            fieldsKeysIncluded = (string[])table.Fields.Clone();
            numberRecords = table.Records;
            tableData = (string[])table.Data.Clone();
            return 0;
        }

        /// <summary>
        /// Stages a whole table for ApplyEditedTables. Fails unless tableData holds numberRecords
        /// rows of the given fields.
        /// </summary>
        public int SetTableForEditingArray(string tableKey, ref int tableVersion, ref string[] fieldsKeysIncluded,
            int numberRecords, ref string[] tableData)
        {
            if (Names.Blank(tableKey) || fieldsKeysIncluded == null || fieldsKeysIncluded.Length == 0
                || numberRecords < 0 || tableData == null || tableData.Length != numberRecords * fieldsKeysIncluded.Length)
                return 1;
            edited.RemoveAll(t => Names.Same(t.Key, tableKey));
            edited.Add(new Table
            {
                Key = tableKey,
                Version = tableVersion,
                Fields = (string[])fieldsKeysIncluded.Clone(),
                Records = numberRecords,
                Data = (string[])tableData.Clone()
            });
            return 0;
        }

        /// <summary>
        /// Stores the staged tables. Nothing is checked, so there are no errors or warnings; one
        /// information message per table, written to importLog when fillImportLog is set.
        /// </summary>
        public int ApplyEditedTables(bool fillImportLog, ref int numFatalErrors, ref int numErrorMsgs, ref int numWarnMsgs,
            ref int numInfoMsgs, ref string importLog)
        {
            var log = new List<string>();
            foreach (Table table in edited)
            {
                int at = Tables.FindIndex(t => Names.Same(t.Key, table.Key));
                if (at < 0)
                    Tables.Add(table);
                else
                    Tables[at] = table;
                log.Add($"{table.Key}: {table.Records} record(s) applied");
            }
            edited.Clear();
            numFatalErrors = 0;
            numErrorMsgs = 0;
            numWarnMsgs = 0;
            numInfoMsgs = log.Count;
            importLog = fillImportLog ? string.Join("\n", log) : "";
            return 0;
        }
    }
}
