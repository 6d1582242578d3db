/*
 * Drives the scale client's presenter through whole weighing jobs and checks what reaches the
 * database: mix history, mix facts, the mix queue and the folder of results that could not be
 * posted. The constructor seeds one queued quart mix of two toners, picks a free local port and
 * opens the client data service on it. Each test writes a script for the scale, starts the
 * presenter with a view that only records when it closes, then polls the database, because saving
 * and leaving the queue finish after the job ends. Nested types redirect the result folders,
 * capture the printed label and order saving after labelling.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using System.Threading;
using Backend.Tests.DataAccess;
using Backend.Tests.DataAccess.Scale;
using MITEVEX.LANNERO.Adapter;
using MITEVEX.LANNERO.Common;
using MITEVEX.LANNERO.Common.Constants;
using MITEVEX.LANNERO.DataAccess;
using MITEVEX.LANNERO.Domain.Scale;
using MITEVEX.LANNERO.Navigation.Parameters;
using MITEVEX.LANNERO.ScaleIntegration.ScaleClient;
using MITEVEX.LANNERO.ScaleIntegration.ScaleClient.ScaleManager;
using MITEVEX.LANNERO.ScaleIntegration.ScaleControllers;
using Xunit;

namespace Backend.Tests.ScaleClient
{
    // The scale client's presenter through the real business layer, the ClientDataService stand-in
    // and the DAL on MariaDB, weighing on the simulated scale that tests/App.config names
    // (scale-simulator.in in the working folder).
    public class ScaleManagerPresenterTests : IDisposable
    {
        /// <summary>
        /// Scale script file in the working folder; the scale reads it from there.
        /// </summary>
        private const string Input = "scale-simulator.in";
        /// <summary>
        /// Pours 30 g of W1 and 20 g of R2 after the 60 poured at PLACE CONT., and the history's
        /// total of 50 shows that first pour is not counted.
        /// </summary>
        private const string Script = "wait MENU\nkey 8\nwait PLACE CONT.\npour 60\nkey 8\nwait W1\npour 30\nkey 8\nwait R2\npour 20\nkey 8\nwait FINISHED\nkey 8\n";
        /// <summary>
        /// Each test has its own data folder for logs and unposted results.
        /// </summary>
        private readonly string _data = Path.Combine(Path.GetTempPath(), "scaleclient-" + Guid.NewGuid().ToString("N"));
        private readonly ScaleShop _shop = new ScaleShop();
        private ServiceHost _service;

        public ScaleManagerPresenterTests()
        {
            ((IEmployeeDataAccess)new EmployeeDataAccess()).InitializeDefaultScalePreferences(_shop.UserId);
            // A quart can of a quart: unit codes as UnitConversionAdapter reads them.
            var mix = ScaleShop.NewMix("S1");
            // "Q" is used for both the unit of measure and the container, the code the unit
            // conversion reads for a quart.
            mix.UnitOfMeasure = mix.Container = "Q";
            new MixOnScaleDataAccess("en-US").AddMix(mix, _shop.MixAccountId);
            // Its toners W1 and R2 (4500 and 4400 g a gallon, i.e. 9.92 and 9.70 lb) of quality Q9.
            Db.Scalar(@"USE LANNERO;
REPLACE INTO quality (ql_cd, brd_id, quality_name, formula_prefix) VALUES ('Q9', 'B9', 'Basecoat 9', 'R9');
REPLACE INTO ingredient VALUES ('RW1', 'W1', 'White', 'B9', 'Q9', 4500, 9.92, 40), ('RR2', 'R2', 'Red', 'B9', 'Q9', 4400, 9.70, 20);
INSERT INTO mix_queue_ingredient VALUES (@p0, 1, 'RW1', 30), (@p0, 2, 'RR2', 20);", _shop.QueuedIds()[0]);
            // Binding to port 0 lets the system pick a free port, which is recorded and released
            // so the service can open it.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            HostManager.Host = "127.0.0.1";
            HostManager.Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            _service = ClientDataService.ClientDataService.Open(HostManager.Host, HostManager.Port);
            // Removes any old script so nothing is weighed before a test writes its own.
            File.Delete(Input);
        }

        public void Dispose()
        {
            // Abort rather than Close, so a service already aborted by a test does not throw here.
            _service.Abort();
            File.Delete(Input);
            Directory.Delete(_data, true);
        }

        [Fact]
        public void WeighedMixIsSavedThroughTheServiceIntoMixHistoryAndLeavesTheQueue()
        {
            File.WriteAllText(Input, Script);
            var view = Start();

            // The job ends when the presenter closes the view, within 60 s.
            Assert.True(view.Closed.Wait(60000), "the job did not end");
            // The result is saved, then the mix leaves the queue, after the job has ended.
            Assert.True(SpinWait.SpinUntil(() => _shop.QueuedIds().Length == 0, 30000), "the mix is still queued");
            Assert.Equal("S1:50", History());
            // A result that was posted leaves no XML file behind.
            Assert.Empty(Unposted());
        }

        [Fact]
        public void ResultThatCannotBePostedIsKeptAndSentAtTheNextStart()
        {
            var view = Start();
            // Aborting the service before the script exists means the job's result cannot be
            // posted.
            _service.Abort();
            File.WriteAllText(Input, Script);
            Assert.True(view.Closed.Wait(60000), "the job did not end");
            Assert.True(SpinWait.SpinUntil(() => Unposted().Length == 1, 30000), "the result was not kept");
            // The kept result is one XML file, and history stays empty until it is sent.
            Assert.Equal("", History());

            // Reopening on the same host and port lets the next start reach the service again.
            _service = ClientDataService.ClientDataService.Open(HostManager.Host, HostManager.Port);
            // An empty script means the new start weighs nothing, so any history must come from
            // the kept file.
            File.WriteAllText(Input, string.Empty);
            view = Start();

            Assert.True(SpinWait.SpinUntil(() => Unposted().Length == 0, 30000), "the kept result was not sent");
            Assert.Equal("S1:50", History());
            // With nothing to weigh, the job has to be ended explicitly so the view closes.
            view.Presenter.EndJob();
            Assert.True(view.Closed.Wait(30000), "the job did not end");
        }

        [Fact]
        public void LabelMergesPoursOfOneTonerWhileTheResultKeepsThemAsWeighed()
        {
            // Turning on print_label for the queued mix makes the job print a label.
            Db.Scalar("UPDATE LANNERO.mix_queue SET print_label = 1 WHERE mix_que_id = @p0", _shop.QueuedIds()[0]);
            // R2 is overpoured and the mix recalculated, so W1 gets a second pour.
            File.WriteAllText(Input, Script.Replace("pour 20\nkey 8\n", "pour 40\nkey 8\nwait RECALC\nkey 1\nwait W1\npour 30\nkey 8\n"));
            // As the client's Main does: the label converts the pours through this map.
            UnitConversionAdapter.CreateMappingForScale();
            var printer = new Printer();
            var view = Start(printer);

            Assert.True(view.Closed.Wait(60000), "the job did not end");
            Assert.True(SpinWait.SpinUntil(() => _shop.QueuedIds().Length == 0, 30000), "the mix is still queued");
            // The facts keep each pour as a separate row in weighing order: two W1 pours of 30 and
            // one R2 pour of 40.
            Assert.Equal("W1:30.0 W1:30.0 R2:40.0", Db.Scalar("SELECT GROUP_CONCAT(f.ingredient_sales_number, ':', ROUND(f.actual_weight, 1) ORDER BY f.mix_fact_id SEPARATOR ' ') FROM LANNERO.mix_fact f JOIN LANNERO.mix_job j USING (mix_job_id) WHERE j.mix_account_id = @p0", _shop.MixAccountId));
            // The label adds the two W1 pours into one line of 60.
            Assert.Equal("W1:60.0 R2:40.0", string.Join(" ", printer.Label.IngredientList.Select(i => $"{i.Name}:{i.GramWeight}")));
        }

        private View Start(Printer printer = null)
        {
            // The view must carry the mix account id before the presenter reads it.
            var view = new View { MixAccountId = _shop.MixAccountId };
            view.Presenter = new Presenter(view, _data, printer);
            view.Presenter.InitializeView();
            return view;
        }

        private string[] Unposted() => Directory.GetFiles(Path.Combine(_data, "UnpostedMixResults"), "*.xml");

        private string History()
        {
            // Searching from today to today limits the history to mixes saved during the test.
            var today = DateTime.Today.ToShortDateString();
            return string.Join(" ", ((IMixHistoryDataAccess)new MixHistoryDataAccess())
                .GetFilteredMixHistory(new MixHistoryParameter(SearchType.Mix, today, today, "", "", "", "All"), _shop.MixAccountId, 1)
                .Select(h => $"{h.SalesNumber}:{h.TotalGramWeight:0}"));
        }

        // Keeps its log and mix result folders in a folder of the test.
        private sealed class Presenter : ScaleManagerPresenter
        {
            private readonly string _data;

            public Presenter(IScaleManagerView view, string data, Printer printer)
                : base(view, printer == null ? new ScaleManagerBusiness() : new SavingAfterLabel(printer), (IPrintLabelManager)printer ?? new PrintLabelManager())
            {
                _data = data;
            }

            /// <summary>
            /// Result subfolders are created under the test's data folder on demand, so Unposted
            /// can list them.
            /// </summary>
            protected override string GetMixResultsFilePath(string name) => Directory.CreateDirectory(Path.Combine(_data, name)).FullName;
        }

        // The client's label printer, keeping the label it is given.
        private sealed class Printer : IPrintLabelManager
        {
            private readonly PrintLabelManager _manager = new PrintLabelManager();
            /// <summary>
            /// Volatile because the label is set on the job's thread and read by the saving wait on
            /// another.
            /// </summary>
            public volatile PrintLabelData Label;
            public bool NeedCheckForUnitsTooSmall { set => _manager.NeedCheckForUnitsTooSmall = value; }
            public void SetupStyles() => _manager.SetupStyles();
            public void SetupDefaultSection() => _manager.SetupDefaultSection();
            public void SetupReportInfo(string title) => _manager.SetupReportInfo(title);
            public void PublishReport(string pdfFilePath) => _manager.PublishReport(pdfFilePath);
            public void PrintReport() => _manager.PrintReport();

            public void PrintLabel(PrintLabelData labelData, bool cumulativeWeights, bool showGramWeights, bool showEnvironmentalInfo)
            {
                // The label is stored before printing, so a save waiting on it can go ahead as
                // soon as it is set.
                Label = labelData;
                _manager.PrintLabel(labelData, cumulativeWeights, showGramWeights, showEnvironmentalInfo);
            }
        }

        // Saves a result only once its label is made, so the label is made while the same result is saved.
        private sealed class SavingAfterLabel : ScaleManagerBusiness, IScaleManagerBusiness
        {
            private readonly Printer _printer;

            public SavingAfterLabel(Printer printer)
            {
                _printer = printer;
            }

            /// <summary>
            /// Implementing the interface method explicitly means calls through the interface wait
            /// here, while the base save is still used.
            /// </summary>
            SaveMixResult IScaleManagerBusiness.SaveMixResults(ScaleMixResults results)
            {
                // SpinUntil gives up after 30 s, and the save then goes ahead even without a
                // label.
                SpinWait.SpinUntil(() => _printer.Label != null, 30000);
                return SaveMixResults(results);
            }
        }

        private sealed class View : IScaleManagerView
        {
            /// <summary>
            /// Set by Close, so tests can wait on it to know the job has ended.
            /// </summary>
            public readonly ManualResetEventSlim Closed = new ManualResetEventSlim();
            public Presenter Presenter;
            /// <summary>
            /// Setters and notifications with empty bodies discard what the presenter sends to the
            /// view.
            /// </summary>
            public string Message { set { } }
            public int MixAccountId { get; set; }
            public int ApplicationId => 1;
            public bool ShowEnvironmentalInfo => false;
            public CultureInfo Culture => CultureInfo.GetCultureInfo("en-US");
            public bool ShowLogFiles { set { } }
            public bool ShowInvalidMixResultsMenuItem { set { } }
            public bool ShowUnPostedMixResultsMenuItem { set { } }
            public void ClearMessageText() { }
            public void SetScaleUiController(GenericScaleUiController scaleUiController) { }
            public void CanCloseFromStateMachine(bool canClose) { }
            public void FireRefreshScaleQueueEvent() { }
            public void Close() => Closed.Set();
        }
    }
}
