// Stand-in for the RedGate SQL Compare engine's execution block: the batches of a built script,
// run in order on a SQL Server through SqlClient.
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using RedGate.SQLCompare.Engine;

namespace RedGate.Shared.SQL.ExecutionBlock
{
    public interface IExecutionBlock : IDisposable
    {
    }

    internal class Block : IExecutionBlock
    {
        internal List<string> Batches = new List<string>();

        /// <summary>The script as text, one batch after another separated by GO lines.</summary>
        public override string ToString()
        {
            return string.Join("\r\nGO\r\n", Batches);
        }

        public void Dispose()
        {
            Batches.Clear();
        }
    }

    public class BlockExecutor
    {
        /// <summary>Runs the block with Windows authentication.</summary>
        public void ExecuteBlock(IExecutionBlock block, string server, string database)
        {
            ExecuteBlock(block, server, database, true, null, null);
        }

        /// <summary>Runs each batch of the block in order; the first failing batch throws.</summary>
        public void ExecuteBlock(IExecutionBlock block, string server, string database, bool integratedSecurity, string username, string password)
        {
            using (var connection = new SqlConnection(ConnectionProperties.ConnectionString(server, database, integratedSecurity, username, password)))
            {
                connection.Open();
                foreach (string batch in ((Block)block).Batches)
                    using (var command = new SqlCommand(batch, connection))
                        command.ExecuteNonQuery();
            }
        }
    }
}
