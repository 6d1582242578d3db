/*
 * Runs ScaleStateMachine on a MettlerToledoScaleController whose SimulatedScaleConnection replays
 * a script of waits for display text, key presses and pours. Mix writes the script to a temp file
 * and builds the controller and machine. It collects results from CurrentMixCompleted, starts the
 * machine with InitializeScale and waits for the first finished mix before disposing everything.
 * Formula builds one- or two-formula lists with a RED then BLUE recipe, and each test checks the
 * recorded pours and the recalculated or aborted flags.
 */
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using MITEVEX.LANNERO.Domain.Formula.Mix;
using MITEVEX.LANNERO.Domain.Preferences;
using MITEVEX.LANNERO.Domain.Scale;
using MITEVEX.LANNERO.ScaleIntegration.ScaleConnections;
using MITEVEX.LANNERO.ScaleIntegration.ScaleControllers;
using MITEVEX.LANNERO.ScaleIntegration.ScaleDetectors;
using MITEVEX.LANNERO.ScaleIntegration.StateMachine;
using Xunit;

namespace Backend.Tests.ScaleIntegration
{
    // Drives ScaleStateMachine on a MettlerToledoScaleController talking to the scale simulator;
    // each script is what an operator does at the scale (see stubs/ScaleSimulator).
    [Collection("ScaleDevice")]
    public class ScaleStateMachineTests
    {
        /// <summary>
        /// The 150 g poured here never shows in later pours or totals; the first test's total is 50
        /// + 29.5 = 79.5.
        /// </summary>
        private const string PlaceContainerAndZero = "wait MENU\nkey 8\nwait PLACE CONT.\npour 150\nkey 8\n";

        [Fact]
        public void DetectsTheSimulatedMettlerToledoScaleFromTheScalesConfig()
        {
            // Detection reads the simulated scale through the scales config, so this test uses no
            // script.
            var controller = ScaleDetectorFactory.GetScaleController(false);
            try
            {
                Assert.IsType<MettlerToledoScaleController>(controller);
                Assert.Equal("PANDA", controller.GetScaleInfo().ModelNumber);
            }
            finally
            {
                // The null check covers detection returning no controller.
                controller?.Dispose();
            }
        }

        [Fact]
        public void FullMixRecordsEachPourAsCompleted()
        {
            // BLUE's 29.5 g is under its 30 g target, and the script expects a continue prompt
            // rather than a recalculation.
            var result = Mix(PlaceContainerAndZero + "wait RED\npour 50\nkey 8\nwait BLUE\npour 29.5\nkey 8\nwait CONT. Y/N\nkey 1\n",
                Formula("F1", 50, 30));

            Assert.False(result.AbortedMix);
            Assert.False(result.RecalculatedMix);
            Assert.Equal(new[] { 50m, 29.5m }, result.MixPours.Select(p => p.ActualGramWeight));
            Assert.Equal(79.5m, result.TotalGramWeight);
        }

        [Fact]
        public void OverpourRecalculatesAndTopsUpTheEarlierIngredient()
        {
            // 36 g is 6 g (20%) over BLUE's 30 g target, well past the 0.05 OverpourTolerance that
            // Mix sets, so the script expects RECALC and then a 10 g top-up of RED.
            var result = Mix(PlaceContainerAndZero + "wait RED\npour 50\nkey 8\nwait BLUE\npour 36\nkey 8\nwait RECALC\nkey 1\nwait RED\npour 10\nkey 8\n",
                Formula("F1", 50, 30));

            Assert.False(result.AbortedMix);
            Assert.True(result.RecalculatedMix);
            // The expected order puts RED's top-up between the first RED pour and BLUE's overpour.
            Assert.Equal(new[] { 50m, 10m, 36m }, result.MixPours.Select(p => p.ActualGramWeight));
        }

        [Fact]
        public void ANewContainerAfterAnOverflowIsZeroed()
        {
            // Removing the first container (-150) and placing a 120 g one before key 8 leaves the
            // 1000 g and 100 g pours exact.
            var result = Mix(PlaceContainerAndZero + "wait OVERFLOW\nkey 1\nwait \"NEW CONT.\"\npour -150\npour 120\nkey 8\nwait RED\npour 1000\nkey 8\nwait BLUE\npour 100\nkey 8\n",
                Formula("F1", 1000, 100));

            Assert.Equal(new[] { 1000m, 100m }, result.MixPours.Select(p => p.ActualGramWeight));
        }

        [Fact]
        public void AbortOfTheSecondFormulaRecordsThePartialPour()
        {
            // Key 2 steps to F2 before key 8 confirms it. Key 5 during RED's pour leads to the
            // ABORT prompt.
            var result = Mix("wait MENU\nkey 2\nwait \"F2\"\nkey 8\nwait PLACE CONT.\npour 150\nkey 8\nwait RED\npour 20\nkey 5\nwait ABORT\nkey 1\n",
                Formula("F1", 50, 30), Formula("F2", 40, 10));

            Assert.True(result.AbortedMix);
            Assert.Equal("F2", result.SalesNumber);
            // Only the 20 g already poured into RED is recorded for the aborted mix.
            Assert.Equal(new[] { 20m }, result.MixPours.Select(p => p.ActualGramWeight));
        }

        private static ScaleMixResults Mix(string script, params ScaleFormula[] formulas)
        {
            var input = Path.GetTempFileName();
            File.WriteAllText(input, script);
            // The "Input=" setting points the simulator at the script file.
            IScaleController controller = new MettlerToledoScaleController(new SimulatedScaleConnection("Input=" + input), false);
            var machine = new ScaleStateMachine(controller, formulas.ToList(),
                new ScaleSettingPreferences { OverpourTolerance = 0.05f, UnderpourRecalculation = false });
            var results = new BlockingCollection<ScaleMixResults>();
            // BlockingCollection lets the test thread block on the event's result with a timeout.
            machine.CurrentMixCompleted += delegate { results.Add(machine.MixResult); };
            try
            {
                ((IScaleStateMachine)machine).InitializeScale();
                // Only the first completed mix is returned, and 30 s without one fails the test.
                Assert.True(results.TryTake(out var result, 30000), "no mix completed");
                return result;
            }
            finally
            {
                // The machine is disposed before the controller it uses, and the script file is
                // deleted last.
                machine.Dispose();
                controller.Dispose();
                File.Delete(input);
            }
        }

        private static ScaleFormula Formula(string name, decimal red, decimal blue)
        {
            return new ScaleFormula
            {
                ScaleFormulaDisplay = name,
                SalesNumber = name,
                Container = new Container("1", "Q", 1m),
                MixRecipe = new[] { ("RED", red), ("BLUE", blue) }.Select((i, n) =>
                    new ScaleIngredient(i.Item1, i.Item1, "Q1", i.Item1, 4000m, i.Item2, i.Item2, n, i.Item1, 0, 0, 0, 0, 0, 0, 0, 0, 0)).ToList()
            };
        }
    }

    // Detection sends each command on the thread pool and waits a fixed 2 s for the answer; beside the other
    // test classes the pool is busy and the sends run too late, so the scale tests run with nothing beside them.
    [CollectionDefinition("ScaleDevice", DisableParallelization = true)]
    public class ScaleDeviceCollection
    {
    }
}
