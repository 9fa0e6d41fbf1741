using MongoDBCRUD;
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace SpaceLaunch
{
    public partial class _Default : Page
    {
        private static readonly string databaseName = "SpaceLaunches";
        private static readonly string usersCollectionName = "Users";

        protected void Page_Load(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Keeps only the latest visitor: the users collection is dropped before each insert, so it
        /// holds at most one record.
        /// </summary>
        protected void SubmitBtn_Click(object sender, EventArgs e)
        {

            MongoCRUD db = new MongoCRUD(databaseName);

            // Dropping first means an earlier submission is lost even if the insert below fails.
            db.DropCollect(usersCollectionName);

            // Latitude and longitude are stored as the raw text typed in, with no parsing or range
            // check, so empty or non-numeric input is saved as is.
            UserModel user = new UserModel
            {
                Location = new UserLocationModel
                {
                    Latitude = userLat.Text,
                    Longitude = userLon.Text
                }
            };

            db.InsertRecord(usersCollectionName, user);

            //Setup a thread to sleep for 750 milliseconds before opening the next page - this addresses a race condition
            //Where the crude opperation sets in latency
            System.Threading.Thread.Sleep(750);

            // The redirect ends the current request, so nothing placed after this line runs.
            Response.Redirect("MainDisplay.aspx");
        }
    }
}
