/*
 * Recomputes toner weights after a toner has been over-poured. ApplyRecalculation finds the toner
 * by name, treats each earlier ingredient as poured at its rounded target, adds the entered amount
 * to that toner, and then scales every target weight by one plus the largest over-pour fraction
 * among the ingredients. Ingredient holds the per-toner target, pour and derived over/under values
 * that the recipe reads and rewrites in place.
 */
using System.Collections.Generic;

namespace MITEVEX.LANNERO.Domain.Formula
{
    public class OfflineRecalcRecipe
    {
        /// <summary>
        /// A public field, not a property; the Ingredient objects in it are changed in place by the
        /// recalculation.
        /// </summary>
        public List<Ingredient> Ingredients;
        /// <summary>
        /// Incremented once per ApplyRecalculation, inside ApplyPourEntered.
        /// </summary>
        public decimal RecalculatedCount { get; private set; }

        public OfflineRecalcRecipe(List<Ingredient> ingredients)
        {
            Ingredients = ingredients;
        }

        /// <summary>
        /// Sums TonerGramWeight / GalGramWeight over every ingredient; an empty list gives 0, and a
        /// GalGramWeight of zero throws DivideByZeroException.
        /// </summary>
        public decimal TotalGallons
        {
            get
            {
                decimal totalGallons = 0;

                foreach (Ingredient i in Ingredients)
                {
                    totalGallons += i.TonerGramWeight / i.GalGramWeight;
                }

                return totalGallons;
            }
        }

        /// <summary>
        /// Example: targets A 10, B 20, C 5 with nothing poured; entering 24 for B sets A.Poured to
        /// 10.0 and B.Poured to 24, B's fraction is (24-20)/20 = 0.2, and the targets become A 12,
        /// B 24, C 6 with Recalculated 2, 0 and 6 still to add.
        /// </summary>
        public void ApplyRecalculation(string tonerName, decimal amount)
        {
            int index = ReturnIndexOfOverPouredToner(tonerName);

            ApplyAssumedPours(index);

            ApplyPourEntered(index, amount);

            UpdateTonerGramWeights();
        }

        /// <summary>
        /// Starts at 0, so under-pours and unpoured toners never pull it below 0, and an empty list
        /// yields 0.
        /// </summary>
        private decimal MaxPercentOverUnder
        {
            get
            {
                decimal maximum = 0;
                foreach (Ingredient i in Ingredients)
                {
                    if (i.PercentOverUnder >= maximum)
                    {
                        maximum = i.PercentOverUnder;
                    }
                }

                return maximum;
            }
        }

        private void IncrementRecalculatedCount()
        {
            RecalculatedCount++;
        }

        /// <summary>
        /// Works out to TonerGramWeight * (1 + max) minus what is already poured, which is the
        /// amount still to add.
        /// </summary>
        private static decimal Recalculated(Ingredient i, decimal maxPercentOverUnder)
        {
            return maxPercentOverUnder*i.TonerGramWeight - (i.Poured - i.TonerGramWeight);
        }

        private void UpdateTonerGramWeights()
        {
            // Read once before the loop, because the loop rewrites TonerGramWeight, and that would
            // change PercentOverUnder partway through the pass.
            var maxPercentOverUnder = MaxPercentOverUnder;
            foreach (Ingredient i in Ingredients)
            {
                i.Recalculated = Recalculated(i, maxPercentOverUnder);

                i.TonerGramWeight = i.Poured + i.Recalculated;
            }
        }

        private void ApplyPourEntered(int index, decimal amount)
        {
            // Adds to any earlier pour, so amount is an increment; an index of -1 from an
            // unmatched name makes the List indexer throw ArgumentOutOfRangeException here.
            Ingredients[index].Poured += amount;
            IncrementRecalculatedCount();
        }

        /// <summary>
        /// Marks every toner before the over-poured one as poured at its rounded target, so its
        /// later Recalculated value is only the top-up; rounding up can give it a small positive
        /// over/under of its own.
        /// </summary>
        private void ApplyAssumedPours(int index)
        {
            for (int i = index - 1; i >= 0; i--)
            {
                Ingredients[i].Poured = Ingredients[i].DisplayTonerGramWeight;
            }
        }

        /// <summary>
        /// Compares names case-insensitively through ToLower and returns the first match, or -1
        /// when none matches.
        /// </summary>
        private int ReturnIndexOfOverPouredToner(string tonerName)
        {
            for (int i = 0; i < Ingredients.Count; i++)
            {
                if (Ingredients[i].TonerName.ToLower() == tonerName.ToLower())
                {
                    return i;
                }
            }

            return -1;
        }
    }

    public class Ingredient
    {
        public Ingredient(decimal galGramWeight, decimal tonerGramWeight, string tonerName)
        {
            GalGramWeight = galGramWeight;
            TonerGramWeight = tonerGramWeight;
            TonerName = tonerName;
        }

        public string TonerName { get; private set; }

        public decimal TonerGramWeight { get; set; }

        public decimal DisplayTonerGramWeight
        {
            // Uses Math.Round's default to-even midpoint rule for decimals, so 12.25 shows as 12.2
            // and 12.35 as 12.4.
            get { return System.Math.Round(TonerGramWeight, 1); }
        }

        public decimal Poured { get; set; }

        public decimal Recalculated { get; set; }

        public decimal PercentOverUnder
        {
            get
            {
                // A non-positive target reports 0, which avoids a division by zero.
                if (TonerGramWeight <= 0)
                {
                    return 0;
                }

                return OverUnder / TonerGramWeight;
            }
        }

        public decimal GalGramWeight { get; set; }

        public decimal OverUnder
        {
            get
            {
                // A toner not yet poured counts as on target, not as fully under.
                if (Poured <= 0)
                {
                    return 0;
                }

                return Poured - TonerGramWeight;
            }
        }
    }
}
