/*
 * Runs the job service client against an in-process data service loaded from a JSON data file,
 * restarted for each test. Tests cover sign-in validation, connection string parsing, paged reads
 * of open repair orders, repair order details, posting paint costs and status, flushing the entity
 * cache, and the authentication service's certificate and token flow. SignedIn must succeed before
 * any data call is made, since the calls act for the signed-in user.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.ServiceModel;
using MITEVEX.LANNERO.ManagementSystem;
using MITEVEX.LANNERO.ManagementSystem.JobService;
using Quarovel;
using Quarovel.Platform.Security.Authentication.Server;
using Xunit;

namespace Backend.Tests.ManagementSystem
{
    // Each test gets a fresh Quarovel stand-in (stubs/Quarovel) with its data file, listening where
    // the "Quarovel" connection string of App.config points. Shop S1 has the active user bob, the
    // inactive user ann and three open jobs (pages of two); RO1001 has colour, lines and an owner.
    public class QuarovelServicesTests : IDisposable
    {
        /// <summary>
        /// Read once per test class; the service address and key in it are shared by the data
        /// service and every client.
        /// </summary>
        static readonly string ConnectionString = ConfigurationManager.ConnectionStrings["Quarovel"].ConnectionString;
        readonly Dictionary<string, object> _data = Program.Load(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "quarovel-data.json")));
        readonly QuarovelDataService _service;

        public QuarovelServicesTests()
        {
            // The data service listens on the URL taken from the ServiceUrl entry, whose
            // 11-character prefix "ServiceUrl=" is cut off.
            _service = new QuarovelDataService(ConnectionString.Split(';').First(e => e.StartsWith("ServiceUrl=")).Substring(11), _data);
            _service.Start();
        }

        public void Dispose()
        {
            // Stopping the service in Dispose frees the address for the next test's fresh
            // instance.
            _service.Stop();
        }

        static QuarovelServices SignedIn()
        {
            var services = new QuarovelServices(ConnectionString);
            Assert.True(services.Initialize("bob", "S1"));
            return services;
        }

        [Fact]
        public void InitializeAcceptsOnlyActiveUsersOfTheShopWithTheKey()
        {
            // The inactive user, another shop and a key altered by prefixing "x" are each
            // rejected, while the unchanged sign-in succeeds.
            Assert.False(new QuarovelServices(ConnectionString).Initialize("ann", "S1"));
            Assert.False(new QuarovelServices(ConnectionString).Initialize("bob", "S2"));
            Assert.False(new QuarovelServices(ConnectionString.Replace("APIKey=", "APIKey=x")).Initialize("bob", "S1"));
            Assert.True(new QuarovelServices(ConnectionString).Initialize("bob", "S1"));
        }

        [Fact]
        public void ConnectionStringNeedsServiceUrlAndApiKey()
        {
            // The first string spells the key "ApiKey" rather than "APIKey" and is still refused,
            // so the key name must match in case.
            Assert.Throws<InvalidOperationException>(() => new QuarovelServices("ServiceUrl=http://127.0.0.1/;ApiKey=demo-key;"));
            Assert.Throws<InvalidOperationException>(() => new QuarovelServices("APIKey=demo-key;"));
        }

        [Fact]
        public void OpenRepairOrdersAreReadAcrossPages()
        {
            // Three open jobs with pages of two need two requests, so all three appearing shows
            // the pages were followed.
            var list = SignedIn().GetOpenROList();

            Assert.Equal(new[] { "RO1001", "RO1002", "RO1003" }, list.Select(r => r.RONumber));
            Assert.Equal(new[] { "Ford Focus Car", "Honda Civic Car", "Toyota Hilux Truck" }, list.Select(r => r.Make + " " + r.Model + " " + r.Style));
        }

        [Fact]
        public void RepairOrderCarriesVehicleColourCustomerAndHours()
        {
            var services = SignedIn();
            var ro = services.GetRO("RO1001");

            Assert.Equal(3.5, ro.RefinishHours);
            // GetRefinishHours is compared to six decimal places and returns a different figure
            // from the order's RefinishHours.
            Assert.Equal(3.2, services.GetRefinishHours("RO1001"), 6);
            Assert.Equal("Race Red PQ", ro.ColorName + " " + ro.PaintCode1);
            Assert.Equal("Dana Miller", ro.CustomerName);
            Assert.Equal("14 Ford Focus 4D Sedan ABC123", string.Join(" ", ro.Year, ro.Make, ro.Model, ro.Style, ro.LicensePlate));
            Assert.Equal(new DateTime(2024, 6, 14), ro.TargetDate);
            Assert.Equal(new DateTime(2024, 6, 10, 8, 30, 0), ro.ArrivalDate);
            // RO0999 and RO2001 both give null, and an unknown order's refinish hours give 0
            // rather than throwing.
            Assert.Null(services.GetRO("RO0999"));
            Assert.Null(services.GetRO("RO2001"));
            Assert.Equal(0, services.GetRefinishHours("RO9999"));
        }

        [Fact]
        public void RepairOrderReadAfterTheListIsNotStale()
        {
            var services = SignedIn();
            services.GetOpenROList();

            // The order read after the list still carries its refinish hours and colour, so the
            // entries loaded by the list are not reused without them.
            var ro = services.GetRO("RO1001");
            Assert.Equal(3.5, ro.RefinishHours);
            Assert.Equal("Race Red", ro.ColorName);
            Assert.Equal(3.2, services.GetRefinishHours("RO1001"), 6);
        }

        [Fact]
        public void PaintMaterialCostsArePostedOncePerKeyAndReadBack()
        {
            var services = SignedIn();
            services.PostPaintMaterialCosts("RO1001", 42.5, 30.25, "A1");
            // The second post with key A1 is ignored, so only the first amounts for A1 are kept.
            services.PostPaintMaterialCosts("RO1001", 99, 99, "A1");
            services.PostPaintMaterialCosts("RO1001", 12, 8, "B2");

            var costs = services.GetPaintMaterialCosts("RO1001");
            // Costs are read back keyed as "Line#n FEX#key", numbered in posting order.
            Assert.Equal(new Dictionary<string, double> { { "Line#1 FEX#A1", 42.5 }, { "Line#2 FEX#B2", 12 } }, costs);
            Assert.Empty(services.GetPaintMaterialCosts("RO1002"));
        }

        [Fact]
        public void StatusIsPostedToTheJobHistory()
        {
            var services = SignedIn();
            services.PostROStatus("RO1001", true);
            services.PostROStatus("RO1002", false);
            // An unknown order adds no history entry; true and false become Complete and
            // Incomplete, recorded under the signed-in user.
            services.PostROStatus("RO9999", true);

            var history = _service.Sets["RepairOrder/JobService.svc/StatusHistories"];
            Assert.Equal(new[] { "1 Complete bob", "2 Incomplete bob" }, history.Select(h => h["JobId"] + " " + h["Status"] + " " + h["UserName"]));
        }

        [Fact]
        public void FlushCacheForgetsTrackedEntities()
        {
            var services = SignedIn();
            services.GetOpenROList();
            services.GetRO("RO1001");
            // Reflection reads the private entity context so the test can inspect what it tracks.
            var context = (JobEntities)typeof(QuarovelServices).GetField("_jobEntities", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(services);

            services.FlushCache("RO1001");
            // Flushing one order drops only its job; the other two jobs stay tracked among the
            // four remaining entities.
            Assert.Equal(new[] { "RO1002", "RO1003" }, context.Entities.Select(e => e.Entity).OfType<Job>().Select(j => j.RONumber));
            Assert.Equal(4, context.Entities.Count);

            services.FlushCache();
            // Flushing without an order empties the whole context.
            Assert.Empty(context.Entities);
        }

        [Fact]
        public void SignInIssuesCertificatesAndTokensOnlyForKnownCredentials()
        {
            var address = ConfigurationManager.ConnectionStrings["QuarovelAuthentication"].ConnectionString;
            var client = new AuthenticationServiceClient(new BasicHttpBinding(), new EndpointAddress(address));
            // The host serves on the same address the client calls, with accounts taken from the
            // loaded data.
            var host = AuthenticationService.Host(address, Program.Accounts(_data));
            host.Open();
            try
            {
                var credentials = new CredentialsRequest { UserName = "bob", Password = "paint" };
                CertificateResponse certificate = null;
                // Each call fills its response through ref, and the certificate from one step
                // feeds the token request of the next.
                client.Acquire(ref credentials, ref certificate);
                var tokenRequest = new GenerateTokenRequest { Certificate = certificate.Certificate };
                GenerateTokenResponse token = null;
                client.GenerateToken(ref tokenRequest, ref token);
                var validation = new ValidateTokenRequest { Token = token.Token };
                ValidateTokenResponse valid = null;
                client.ValidateToken(ref validation, ref valid);
                Assert.True(valid.IsValid);
                Assert.Equal("bob", valid.UserName);

                var wrong = new CredentialsRequest { UserName = "bob", Password = "guess" };
                client.AuthenticateWithCredentials(ref wrong, ref certificate);
                // A wrong password yields no certificate, which overwrites the earlier valid one.
                Assert.Null(certificate.Certificate);
            }
            finally
            {
                client.Close();
                host.Close();
            }
        }
    }
}
