/*
 * Shows up to five launch records in fixed card slots and keeps their countdowns current.
 * Page_Load reads every record from the launch collection into rockets and writes each slot's
 * image, name, countdown, start time, first pad and first mission. Timer1_Tick then rewrites only
 * the countdown text. Page_Load runs on every request, including the timer's postbacks, before the
 * tick handler, so rockets is reloaded for each tick.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using MongoDBCRUD;

namespace SpaceLaunch
{
    public partial class MainDisplay : System.Web.UI.Page
    {
        /// <summary>
        /// Same database name the form page uses when it stores the user's location.
        /// </summary>
        private static readonly string databaseName = "SpaceLaunches";
        private static readonly string launchCollectionName = "LaunchSchedules";
        /// <summary>
        /// Page_Load fills this and Timer1_Tick reads it; it is not kept between requests, because
        /// each request gets a new page instance.
        /// </summary>
        private IList<LaunchModel> rockets;

        protected void Page_Load(object sender, EventArgs e)
        {
            MongoCRUD db = new MongoCRUD(databaseName);
            // Records come back in whatever order the collection returns them, and that order
            // decides which slot each record lands in.
            rockets = db.LoadRecords<LaunchModel>(launchCollectionName);
            // Fills up to five card slots in record order.
            for (int i = 0; i < 5 && i < rockets.Count; ++i)
            {
                switch(i)
                {
                    case 0:
                        // Rocket and Location are dereferenced without null checks, so each record
                        // needs both; a null pad or mission list only sets that field to null
                        // instead of throwing.
                        rocketImg1.Src = rockets[i].Rocket.ImageURL;
                        rocketName1.InnerHtml = rockets[i].Name;
                        rocketTimer1.InnerHtml = CalculateCountDown(rockets[i].WindowStart);
                        // The stored string is shown as is, while the countdown trims and parses
                        // it.
                        rocketStart1.InnerHtml = "T-0: " + rockets[i].WindowStart;
                        rocketLocation1.InnerHtml = rockets[i].Location.Pads?.FirstOrDefault()?.Name;
                        rocketMission1.InnerHtml = rockets[i].Missions?.FirstOrDefault()?.Description;
                        break;
                    case 1:
                        rocketImg2.Src = rockets[i].Rocket.ImageURL;
                        rocketName2.InnerHtml = rockets[i].Name;
                        rocketTimer2.InnerHtml = CalculateCountDown(rockets[i].WindowStart);
                        rocketStart2.InnerHtml = "T-0: " + rockets[i].WindowStart;
                        rocketLocation2.InnerHtml = rockets[i].Location.Pads?.FirstOrDefault()?.Name;
                        rocketMission2.InnerHtml = rockets[i].Missions?.FirstOrDefault()?.Description;
                        break;
                    case 2:
                        rocketImg3.Src = rockets[i].Rocket.ImageURL;
                        rocketName3.InnerHtml = rockets[i].Name;
                        rocketTimer3.InnerHtml = CalculateCountDown(rockets[i].WindowStart);
                        rocketStart3.InnerHtml = "T-0: " + rockets[i].WindowStart;
                        rocketLocation3.InnerHtml = rockets[i].Location.Pads?.FirstOrDefault()?.Name;
                        rocketMission3.InnerHtml = rockets[i].Missions?.FirstOrDefault()?.Description;
                        break;
                    case 3:
                        rocketImg4.Src = rockets[i].Rocket.ImageURL;
                        rocketName4.InnerHtml = rockets[i].Name;
                        rocketTimer4.InnerHtml = CalculateCountDown(rockets[i].WindowStart);
                        rocketStart4.InnerHtml = "T-0: " + rockets[i].WindowStart;
                        rocketLocation4.InnerHtml = rockets[i].Location.Pads?.FirstOrDefault()?.Name;
                        rocketMission4.InnerHtml = rockets[i].Missions?.FirstOrDefault()?.Description;
                        break;
                    case 4:
                        rocketImg5.Src = rockets[i].Rocket.ImageURL;
                        rocketName5.InnerHtml = rockets[i].Name;
                        rocketTimer5.InnerHtml = CalculateCountDown(rockets[i].WindowStart);
                        rocketStart5.InnerHtml = "T-0: " + rockets[i].WindowStart;
                        rocketLocation5.InnerHtml = rockets[i].Location.Pads?.FirstOrDefault()?.Name;
                        rocketMission5.InnerHtml = rockets[i].Missions?.FirstOrDefault()?.Description;
                        break;
                    default:
                        continue;
                }
            }
        }

        /// <summary>
        /// Only the countdowns change; the other slot fields keep what Page_Load wrote, and slots
        /// beyond the record count stay untouched.
        /// </summary>
        public void Timer1_Tick(Object sender, EventArgs e)
        {
            for(int i = 0; i < 5 && i < rockets.Count; ++i)
            {
                switch(i)
                {
                    case 0:
                        rocketTimer1.InnerHtml = CalculateCountDown(rockets[i].WindowStart);
                        break;
                    case 1:
                        rocketTimer2.InnerHtml = CalculateCountDown(rockets[i].WindowStart);
                        break;
                    case 2:
                        rocketTimer3.InnerHtml = CalculateCountDown(rockets[i].WindowStart);
                        break;
                    case 3:
                        rocketTimer4.InnerHtml = CalculateCountDown(rockets[i].WindowStart);
                        break;
                    case 4:
                        rocketTimer5.InnerHtml = CalculateCountDown(rockets[i].WindowStart);
                        break;
                    default:
                        continue;
                }
            }
        }

        /// <summary>
        /// Turns a stored start time into a signed days, hours, minutes and seconds countdown. The
        /// input must be at least four characters long, or Remove throws, and what remains must
        /// parse as a date, or Parse throws.
        /// </summary>
        public string CalculateCountDown(string endDate)
        {
            DateTime curDate = DateTime.UtcNow;
            // Drops the last four characters before parsing; DateTime.Parse uses the server's
            // current culture, so the remainder must be in a form that culture accepts.
            endDate = endDate.Remove(endDate.Length - 4);

            // The parsed value has Kind Unspecified and is compared with UtcNow as if both were
            // UTC. A start time already past gives a negative span, shown with a leading minus.
            TimeSpan ts = DateTime.Parse(endDate)-curDate;

            // The custom TimeSpan format never prints a sign, hence the explicit minus. Example: 1
            // day 2:03:04 gives "1 Days 2 Hours 3 Minutes 4 Seconds", and minus 30 seconds gives
            // "-0 Days 0 Hours 0 Minutes 30 Seconds".
            return (ts < TimeSpan.Zero ? "-" : "") + ts.ToString(@"d' Days 'h' Hours 'm' Minutes 's' Seconds'");
        }
    }
}
