/*
 * Dialog that offers to create the SkylineConverter database and its Skyline login when the
 * instance lacks them, working with the credentials it was given. Create runs CreateDatabase over
 * master in three steps: CREATE DATABASE first, then CREATE LOGIN, whose outcome is not checked,
 * then the user and its db_owner role inside the new database. Success closes the dialog with OK.
 * A failure shows the DbOperation value and the error text, then leaves the dialog open for
 * another try. FormConverter.DatabaseCreated is cleared at the start of each attempt and then set
 * from the last step's result.
 */
using System;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using MiveDor.Converter.Common;
using Telerik.WinControls.UI;

namespace MiveDor.Converter.App.Ui
{
    /// <summary>
    /// Creates the SkylineConverter database on the instance, with the SQL login and database user
    /// Skyline (password Skyline) in its db_owner role. The tables come from the snapshot upgrade
    /// on the next connect.
    /// </summary>
    public class FrmDbUpdate : Form
    {
        private readonly string _instance;
        private readonly string _username;
        private readonly string _password;
        private RadLabel UxLabelMessage;
        private RadButton UxButtonCreate;
        private RadButton UxButtonCancel;

        public FrmDbUpdate(string instance, string username, string password)
        {
            _instance = instance;
            _username = username;
            _password = password;

            Text = "Create the SkylineConverter database";
            ClientSize = new Size(420, 130);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            UxLabelMessage = new RadLabel { Location = new Point(12, 12), Size = new Size(396, 60), AutoSize = false, Text = "The SkylineConverter database does not exist on " + instance + ".\nCreate it, with the SQL login Skyline?" };
            UxButtonCreate = new RadButton { Location = new Point(212, 90), Size = new Size(95, 26), Text = "Create" };
            UxButtonCancel = new RadButton { Location = new Point(313, 90), Size = new Size(95, 26), Text = "Cancel", DialogResult = DialogResult.Cancel };
            UxButtonCreate.Click += UxButtonCreate_Click;
            Controls.AddRange(new Control[] { UxLabelMessage, UxButtonCreate, UxButtonCancel });
            CancelButton = UxButtonCancel;
        }

        private void UxButtonCreate_Click(object sender, EventArgs e)
        {
            // Disabled while the statements run, so a second click cannot start another attempt;
            // it is enabled again only after a failure, since success closes the form.
            UxButtonCreate.Enabled = false;
            string error;
            DbOperation result = CreateDatabase(out error);
            if (result == DbOperation.Success)
            {
                DialogResult = DialogResult.OK;
                return;
            }
            MessageBox.Show("Unable to create the SkylineConverter database: " + result + "\n\n" + error, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            UxButtonCreate.Enabled = true;
        }

        internal DbOperation CreateDatabase(out string error)
        {
            // Cleared before any work, so a failed attempt leaves it false.
            FormConverter.DatabaseCreated = false;
            var master = new SqlConnectionStringBuilder { DataSource = _instance, InitialCatalog = "master", UserID = _username, Password = _password };
            DbOperation result = DatabaseHelper.ExecuteBatchNonQuery("CREATE DATABASE [SkylineConverter]", new SqlConnection(master.ConnectionString), out error);
            // A failed CREATE DATABASE, for example when the database already exists, ends the
            // attempt before the login or the user is touched.
            if (result != DbOperation.Success) return result;

            // The login stays when a database is dropped, so an existing one is kept as it is.
            DatabaseHelper.NonQuery(master.ConnectionString, "CREATE LOGIN [Skyline] WITH PASSWORD = 'Skyline', CHECK_POLICY = OFF");
            // The same builder and credentials are reused with only the catalog changed, so the
            // user is created in the new database rather than in master.
            master.InitialCatalog = "SkylineConverter";
            result = DatabaseHelper.ExecuteBatchNonQuery("CREATE USER [Skyline] FOR LOGIN [Skyline]\nGO\nEXEC sp_addrolemember 'db_owner', 'Skyline'", new SqlConnection(master.ConnectionString), out error);
            FormConverter.DatabaseCreated = result == DbOperation.Success;
            return result;
        }
    }
}
