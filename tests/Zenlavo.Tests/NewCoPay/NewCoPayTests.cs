/*
 * Tests the payment window against a local PaymentCloud and MessageQueue. The constructor points
 * the endpoint settings file at both and reloads the mobile settings. Dispose puts the file back
 * as it was, or deletes it, then reloads. The held-payment test runs MakePayment on its own STA
 * thread, waits for the form, and posts a card to the page the cloud links to the queued message.
 * It then closes the form and captures and refunds the held amount.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using Zenlavo.CardConnectApi;
using Zenlavo.Database;
using Zenlavo.NewCoPay;
using Zenlavo.Stubs.Services;
using Zenlavo.Utility;

namespace Zenlavo.Tests.NewCoPay
{
    /// <summary>
    /// The payment window needs a display: tests/run starts Xvfb for it.
    /// </summary>
    [Collection("Database")]
    public class NewCoPayTests : IDisposable
    {
        /// <summary>
        /// The third argument is a fresh random value for each test instance.
        /// </summary>
        private readonly MessageQueue queue = new MessageQueue("storequeue", "send", Convert.ToBase64String(Guid.NewGuid().ToByteArray()));
        private readonly PaymentCloud cloud;
        private readonly string settingsFile = Path.Combine(DbLogon.ZenlavoDir, "ZenlavoDataEndpointSettings.xml");
        /// <summary>
        /// This holds null when no settings file existed before, which makes Dispose delete the
        /// file instead of rewriting it.
        /// </summary>
        private readonly string settingsBefore;

        public NewCoPayTests()
        {
            cloud = new PaymentCloud(queue);
            settingsBefore = File.Exists(settingsFile) ? File.ReadAllText(settingsFile) : null;
            File.WriteAllText(settingsFile, "<settings><add key=\"StoreQueueAccess\" value=\"" + queue.ConnectionString + "\" /><add key=\"CloudApiUrl\" value=\"" + cloud.Url + "\" /></settings>");
            // The settings are reloaded right after the file is written, so the next payment call
            // uses the local queue and cloud.
            DbLogon.SystemConfiguration.MobileSettings.LoadConfigFile();
        }

        public void Dispose()
        {
            if (settingsBefore != null)
            {
                File.WriteAllText(settingsFile, settingsBefore);
            }
            else
            {
                File.Delete(settingsFile);
            }
            // The settings are reloaded from the restored file before the cloud and queue are
            // disposed.
            DbLogon.SystemConfiguration.MobileSettings.LoadConfigFile();
            cloud.Dispose();
            queue.Dispose();
        }

        [Fact]
        public void AHeldPaymentOverTwoInvoicesIsCapturedAndPartlyRefunded()
        {
            List<InvoiceAmount> invoices = new List<InvoiceAmount> { new InvoiceAmount("4001", 50.00), new InvoiceAmount("4002", 25.00) };
            GetInvoiceResponse payment = null;
            // WinForms needs a single-threaded apartment on the thread that shows the window, so
            // the thread is set to STA before Start.
            Thread window = new Thread(() => payment = Zenlavo.NewCoPay.NewCoPay.MakePayment(invoices, 75.00, 1, 1, 1));
            window.SetApartmentState(ApartmentState.STA);
            window.Start();

            // The customer pays on the page that the window shows, the amount held, and closes it.
            ObvitecPayForm form = Shown(window);
            // If no window shows, the message tells a thread that is still waiting apart from one
            // that ended, and gives its reply text when it ended.
            Assert.True(form != null, "No payment window showed: " + (window.IsAlive ? "still waiting" : payment?.RespText ?? "MakePayment failed"));
            // Single requires that exactly one message reached the queue.
            string page = cloud.LinkOf(queue.Received.Single().MessageId);
            // The expiry is two years ahead in MMyy form, and capture false asks for the amount to
            // be held only.
            string card = "{\"number\":\"4111111111111111\",\"expiry\":\"" + DateTime.Today.AddYears(2).ToString("MMyy") + "\",\"capture\":false}";
            Assert.True(HttpFactory.Get().PostAsync(page, new StringContent(card, Encoding.UTF8, "application/json")).Result.IsSuccessStatusCode);
            // Invoke runs Close on the form's own thread, where WinForms controls must be touched.
            form.Invoke((Action)form.Close);
            Assert.True(window.Join(TimeSpan.FromSeconds(30)));

            Assert.Equal("A", payment.RespStat);
            Assert.Equal(Status.Authorized, payment.Invoice.Status);
            Assert.Equal(75.00, payment.Invoice.Amount);
            Assert.Equal("041111", payment.Token);

            // 70 of the 75 held is captured, and the refund of 10 at 659 leaves a net of 60.
            GetInvoiceResponse capture = Zenlavo.NewCoPay.NewCoPay.PreAuthorization(payment.RetRef, 1, 70.00, "4001");
            Assert.Equal(Status.Paid, capture.Invoice.Status);
            Assert.Equal(70.00, capture.Invoice.Amount);
            GetInvoiceResponse refund = Zenlavo.NewCoPay.NewCoPay.Refund(payment.RetRef, 1, 10.00);
            Assert.Equal(PaymentStatus.PartiallyRefunded, refund.Invoice.PaymentStatus);
            Assert.Equal(60.00, refund.Invoice.NetAmount);

            // Both replies are kept as transactions.
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                cmd.CommandText = "SELECT COUNT(*) FROM [dbo].[NewCoPayTransaction] WHERE [Data] LIKE @Payment";
                cmd.Parameters.AddWithValue("@Payment", "%" + payment.RetRef + "%");
                Assert.Equal(2, cmd.ExecuteScalar<int>(0));
            }
        }

        [Fact]
        public void APaymentTheCloudCannotOpenShowsNoWindow()
        {
            // Empty invoices and a zero amount should give a reply and no window, so this call
            // runs on the test thread itself.
            GetInvoiceResponse payment = Zenlavo.NewCoPay.NewCoPay.MakePayment(new List<InvoiceAmount>(), 0, 1, 1, 1);
            Assert.Equal(PaymentStatus.None, payment.Invoice.PaymentStatus);
            Assert.Equal("could not reach server", payment.RespText);
        }

        /// <summary>
        /// The payment window once it is on screen; null when the paying thread ends first or none
        /// shows within two minutes (a slow machine's first window can take long).
        /// </summary>
        private static ObvitecPayForm Shown(Thread window)
        {
            // The loop checks every 100 ms and stops once the paying thread ends or two minutes
            // pass.
            for (Stopwatch watch = Stopwatch.StartNew(); window.IsAlive && watch.Elapsed < TimeSpan.FromMinutes(2); Thread.Sleep(100))
            {
                // Only the first open form is examined, and it counts only once its handle exists
                // and it is visible.
                ObvitecPayForm form = Application.OpenForms.Count > 0 ? Application.OpenForms[0] as ObvitecPayForm : null;
                if (form != null && form.IsHandleCreated && form.Visible)
                {
                    return form;
                }
            }
            return null;
        }
    }
}
