/*
 * Evaluates one comparison between a reference value Min, an optional upper bound Max and a value
 * Result, and reports the outcome through IS_check_OK or IS_check_NO. IS_No1 picks the relation
 * and IS_No2 picks whether a range up to Max is tested. CNV_HEX of column 1 of the current PRG_COM
 * row picks how values are compared: codes 8 and 9 compare the first parts directly, while code 10
 * also uses the sign flags Ser_Plus_Minus1, Ser_Plus_Minus_Result and Ser_Plus_Minus2, and uses
 * Min3, Result3 and Max3 to break ties. For code-10 range checks, column 40 of the same row
 * decides whether landing inside the range leads to OK or to NO. Each call is gated by the shared
 * IS_ON_FLAG: OK is called only while it is 0 and NO only while it is 1, so an OK outcome while
 * the flag is 1 makes no call. The method assigns no field itself, so every effect goes through
 * those two calls.
 */
using System.IO.Ports;
using System.Resources;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Media;
using WelvaVia;

namespace WelvaVia
{
    /// <summary>
    /// SimulationWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class SimulationWindow : System.Windows.Window
    {
        /// <summary>
        /// Min, Result and Max are the first parts compared. Min3, Result3 and Max3 are read only
        /// in the code-10 branches, and only to settle a tie when the matching first parts are
        /// equal. Min and Max are int while Result is long, so each comparison widens the int to
        /// long and cannot overflow. IS_No1 picks the relation. IS_No2 is read only by cases 2 and
        /// 3: 0 tests Min alone, 2 tests a range whose Max end is excluded, and 3 includes Max. Any
        /// other IS_No2 value makes those two cases return without a call.
        /// </summary>
        private void Inequality_Sign(int Min, int Max, int IS_No1, int IS_No2, long Result, long Result3, int Min3, int Max3)
        {
            // IS_No1 selects the relation between Min and Result: 1 equal, 2 Min < Result, 3 Min
            // <= Result, 4 Min > Result, 5 Min >= Result, 6 not equal. Any other value matches no
            // case, so the method returns without calling either outcome method. Case 6 is written
            // before cases 4 and 5, but that order has no effect on which branch runs.
            switch (IS_No1)
            {
                // Case 1 ignores IS_No2 and never reads Max or Max3, so an equality test has no
                // upper bound. For codes 8 and 9 only the first parts take part. For code 10, the
                // sign flags of Min and Result and both pairs of parts must agree.
                case 1://=で2桁・2補数
                    //=で2桁
                    if ((CNV_HEX(PRG_COM[Program_No, 1]) == 8) || (CNV_HEX(PRG_COM[Program_No, 1]) == 9))
                    {
                        // Plain equality for codes 8 and 9: Min 12 against Result 12 passes, and
                        // Min 12 against Result 13 fails. Min3 and Result3 are not read here, so
                        // two values whose second parts differ still count as equal on this path.
                        if (Min == Result)
                        {
                            // The OK call is made only while IS_ON_FLAG is 0, so a passing check
                            // seen again while the flag is 1 makes no call. The same gating guards
                            // every outcome below.
                            if (IS_ON_FLAG == 0)
                            {
                                IS_check_OK();
                            }
                        }
                        else
                        {
                            // The failing outcome mirrors the passing one. IS_check_NO is reached
                            // only while IS_ON_FLAG is 1, so with the flag at 0 a failed
                            // comparison makes no call.
                            if (IS_ON_FLAG == 1)
                            {
                                IS_check_NO();
                            }
                        }
                    }
                    //=で2桁・2補数
                    else if (CNV_HEX(PRG_COM[Program_No, 1]) == 10)
                    {
                        // Under code 10, equality first needs the sign flags of Min and Result to
                        // match. Ser_Plus_Minus2 is not read, because no upper bound takes part in
                        // case 1.
                        if (Ser_Plus_Minus1 == Ser_Plus_Minus_Result)
                        {
                            // With matching flags, both parts must agree. Min 3 with Min3 25
                            // against Result 3 with Result3 25 passes. Result3 26 fails even
                            // though the first parts are equal.
                            if ((Min == Result) && (Min3 == Result3))
                            {
                                if (IS_ON_FLAG == 0)
                                {
                                    IS_check_OK();
                                }
                            }
                            else
                            {
                                // Either part differing is enough to fail, gated on IS_ON_FLAG
                                // being 1.
                                if (IS_ON_FLAG == 1)
                                {
                                    IS_check_NO();
                                }
                            }
                        }
                        else
                        {
                            // Differing sign flags fail at once without reading any magnitude. Min
                            // 0 flagged 1 against Result 0 flagged 2 therefore still counts as
                            // unequal.
                            if (IS_ON_FLAG == 1)
                            {
                                IS_check_NO();
                            }
                        }
                    }
                    // If CNV_HEX gives a code other than 8, 9 or 10, this case ends at this break
                    // with no call. Every other case is built the same way.
                    break;
                // Case 2 tests Min < Result. When IS_No2 is 2 or 3 it also tests Result against
                // Max: IS_No2 2 keeps Max out of the range, and 3 lets Result equal Max. The lower
                // bound stays strict in every form of this case.
                case 2://＜で2桁・2補数
                    // Codes 8 and 9 compare the first parts directly and read neither the sign
                    // flags nor column 40. A Result inside the range therefore always leads to OK
                    // here, and one outside always leads to NO.
                    if ((CNV_HEX(PRG_COM[Program_No, 1]) == 8) || (CNV_HEX(PRG_COM[Program_No, 1]) == 9))
                    {
                        // IS_No2 0 drops the upper bound, so Max is not read on this path.
                        if (IS_No2 == 0)
                        {
                            // Strict lower bound: Min 10 with Result 11 passes. Result 10 fails,
                            // because equality is excluded in case 2.
                            if (Min < Result)
                            {
                                if (IS_ON_FLAG == 0)
                                {
                                    IS_check_OK();
                                }
                            }
                            else
                            {
                                // A Result equal to or below Min ends here, and the NO call
                                // happens only while IS_ON_FLAG is 1.
                                if (IS_ON_FLAG == 1)
                                {
                                    IS_check_NO();
                                }
                            }
                        }
                        else if (IS_No2 == 2)
                        {
                            // The upper bound is open at Max. With Min 10 and Max 20, Result 15
                            // passes, but Result 20 fails because Max itself lies outside when
                            // IS_No2 is 2.
                            if ((Min < Result) && (Result < Max))
                            {
                                if (IS_ON_FLAG == 0)
                                {
                                    IS_check_OK();
                                }
                            }
                            else
                            {
                                // Results at or below Min, or at or above Max, fail here.
                                if (IS_ON_FLAG == 1)
                                {
                                    IS_check_NO();
                                }
                            }
                        }
                        else if (IS_No2 == 3)
                        {
                            // The upper bound includes Max. With Min 10 and Max 20, Result 20 now
                            // passes, while Result 10 still fails on the strict lower side.
                            if ((Min < Result) && (Result <= Max))
                            {
                                if (IS_ON_FLAG == 0)
                                {
                                    IS_check_OK();
                                }
                            }
                            else
                            {
                                // Only a Result at or below Min, or above Max, reaches this
                                // failure.
                                if (IS_ON_FLAG == 1)
                                {
                                    IS_check_NO();
                                }
                            }
                        }
                    }
                    else if (CNV_HEX(PRG_COM[Program_No, 1]) == 10) //2補数<
                    {
                        // Code 10 with a single bound: the sign flags of Min and Result are
                        // checked first and settle the outcome when they differ. Only equal flags
                        // lead to magnitude comparisons. Flag values other than 1 and 2 match none
                        // of the four pairs below, so no call is made.
                        if (IS_No2 == 0)
                        {
                            // Min flagged 2 against Result flagged 1 passes without reading any
                            // magnitude. In this ordering a side flagged 2 ranks below a side
                            // flagged 1 whatever its first and second parts are.
                            if ((Ser_Plus_Minus1 == 2) && (Ser_Plus_Minus_Result == 1))
                            {
                                if (IS_ON_FLAG == 0)
                                {
                                    IS_check_OK();
                                }
                            }
                            else if ((Ser_Plus_Minus1 == 1) && (Ser_Plus_Minus_Result == 2))
                            {
                                // The reverse pair, Min flagged 1 and Result flagged 2, fails
                                // outright for the same reason: Result ranks below Min by the
                                // flags alone.
                                if (IS_ON_FLAG == 1)
                                {
                                    IS_check_NO();
                                }
                            }
                            else if ((Ser_Plus_Minus1 == 2) && (Ser_Plus_Minus_Result == 2))
                            {
                                // With both flags at 2 the magnitude test is reversed, so the
                                // larger first part ranks lower. Min 5 against Result 3 passes,
                                // and Min 3 against Result 5 fails.
                                if (Min > Result)
                                {
                                    if (IS_ON_FLAG == 0)
                                    {
                                        IS_check_OK();
                                    }
                                }
                                else if (Min == Result)
                                {
                                    // Equal first parts fall back to the second parts, still
                                    // reversed. Min3 40 with Result3 30 passes. Min3 30 with
                                    // Result3 30 fails, because the relation in case 2 is strict.
                                    if (Min3 > Result3)
                                    {
                                        if (IS_ON_FLAG == 0)
                                        {
                                            IS_check_OK();
                                        }
                                    }
                                    else
                                    {
                                        // A Min3 at or below Result3 leaves Result at or under
                                        // Min, which fails.
                                        if (IS_ON_FLAG == 1)
                                        {
                                            IS_check_NO();
                                        }
                                    }
                                }
                                else
                                {
                                    // Both flagged 2 with Min's first part smaller than Result's,
                                    // for example Min 2 against Result 7: in this reversed order
                                    // Min ranks above Result, so the check fails.
                                    if (IS_ON_FLAG == 1)
                                    {
                                        IS_check_NO();
                                    }
                                }
                            }
                            else if ((Ser_Plus_Minus1 == 1) && (Ser_Plus_Minus_Result == 1))
                            {
                                // Both flags 1 use the ordinary direction: the larger first part
                                // ranks higher.
                                if (Min < Result)
                                {
                                    if (IS_ON_FLAG == 0)
                                    {
                                        IS_check_OK();
                                    }
                                }
                                else if (Min == Result)
                                {
                                    // A tie on the first part moves to the second. Min 4 with Min3
                                    // 10 against Result 4 with Result3 11 passes. A Result3 of 10
                                    // or lower fails.
                                    if (Min3 < Result3)
                                    {
                                        if (IS_ON_FLAG == 0)
                                        {
                                            IS_check_OK();
                                        }
                                    }
                                    else
                                    {
                                        if (IS_ON_FLAG == 1)
                                        {
                                            IS_check_NO();
                                        }
                                    }
                                }
                                else
                                {
                                    // Both flagged 1 with Result's first part below Min's, for
                                    // example Min 9 against Result 8, fails without reading the
                                    // second parts.
                                    if (IS_ON_FLAG == 1)
                                    {
                                        IS_check_NO();
                                    }
                                }
                            }
                        }
                        // Code-10 range check. Three sign flags, one each for Min, Result and Max,
                        // select one of eight patterns, written below as (Min, Result, Max).
                        // Column 40 of the program row sets the polarity: with '1', being inside
                        // the range gives OK and outside gives NO; with '2' the two are swapped.
                        // Any other character makes no call in every pattern. Equal flags that are
                        // neither 1 nor 2, or mixed flags outside 1 and 2, also make no call.
                        if (IS_No2 == 2)
                        {
                            // Pattern (1, 2, 1): Result ranks below Min from the flags alone, so
                            // the range is missed whatever the magnitudes or Max are.
                            if ((Ser_Plus_Minus1 == 1) && (Ser_Plus_Minus_Result == 2) && (Ser_Plus_Minus2 == 1))
                            {
                                // Polarity '1' treats the miss as a failure, gated on IS_ON_FLAG
                                // being 1.
                                if (PRG_COM[Program_No, 40] == '1')
                                {
                                    if (IS_ON_FLAG == 1)
                                    {
                                        IS_check_NO();
                                    }
                                }
                                else if (PRG_COM[Program_No, 40] == '2')
                                {
                                    // Polarity '2' turns the same miss into an OK. A range check
                                    // set up this way reports OK for values outside the range and
                                    // NO for values inside it.
                                    if (IS_ON_FLAG == 0)
                                    {
                                        IS_check_OK();
                                    }
                                }
                            }
                            else if ((Ser_Plus_Minus1 == 1) && (Ser_Plus_Minus_Result == 2) && (Ser_Plus_Minus2 == 2))
                            {
                                // Pattern (1, 2, 2): the same lower-side miss as above. Max being
                                // flagged 2 does not change it, because Result already ranks below
                                // Min.
                                if (PRG_COM[Program_No, 40] == '1')
                                {
                                    if (IS_ON_FLAG == 1)
                                    {
                                        IS_check_NO();
                                    }
                                }
                                else if (PRG_COM[Program_No, 40] == '2')
                                {
                                    if (IS_ON_FLAG == 0)
                                    {
                                        IS_check_OK();
                                    }
                                }
                            }
                            else if ((Ser_Plus_Minus1 == 1) && (Ser_Plus_Minus_Result == 1) && (Ser_Plus_Minus2 == 2))
                            {
                                // Pattern (1, 1, 2): Max ranks below any value flagged 1, so
                                // Result lies past the upper bound and the range is missed without
                                // any magnitude test.
                                if (PRG_COM[Program_No, 40] == '1')
                                {
                                    if (IS_ON_FLAG == 1)
                                    {
                                        IS_check_NO();
                                    }
                                }
                                else if (PRG_COM[Program_No, 40] == '2')
                                {
                                    if (IS_ON_FLAG == 0)
                                    {
                                        IS_check_OK();
                                    }
                                }
                            }
                            else if ((Ser_Plus_Minus1 == 2) && (Ser_Plus_Minus_Result == 1) && (Ser_Plus_Minus2 == 2))
                            {
                                // Pattern (2, 1, 2): Result clears the lower bound by the flags
                                // but ranks above the Max flagged 2, so the range is missed.
                                if (PRG_COM[Program_No, 40] == '1')
                                {
                                    if (IS_ON_FLAG == 1)
                                    {
                                        IS_check_NO();
                                    }
                                }
                                else if (PRG_COM[Program_No, 40] == '2')
                                {
                                    if (IS_ON_FLAG == 0)
                                    {
                                        IS_check_OK();
                                    }
                                }
                            }
                            else if ((Ser_Plus_Minus1 == 2) && (Ser_Plus_Minus_Result == 2) && (Ser_Plus_Minus2 == 1))
                            {
                                // Pattern (2, 2, 1): Result is already below the Max flagged 1, so
                                // only the lower bound is tested, using the reversed magnitude
                                // rule for two sides flagged 2.
                                if (Min > Result)
                                {
                                    // Inside the range under polarity '1'. For example, Min 8
                                    // against Result 5, both flagged 2, gives OK.
                                    if (PRG_COM[Program_No, 40] == '1')
                                    {
                                        if (IS_ON_FLAG == 0)
                                        {
                                            IS_check_OK();
                                        }
                                    }
                                    else if (PRG_COM[Program_No, 40] == '2')
                                    {
                                        if (IS_ON_FLAG == 1)
                                        {
                                            IS_check_NO();
                                        }
                                    }
                                }
                                else if (Min == Result)
                                {
                                    // A tie on the first part is settled by the second parts in
                                    // reversed order. Min3 must be strictly greater than Result3,
                                    // because case 2 excludes Min itself.
                                    if (Min3 > Result3)
                                    {
                                        if (PRG_COM[Program_No, 40] == '1')
                                        {
                                            if (IS_ON_FLAG == 0)
                                            {
                                                IS_check_OK();
                                            }
                                        }
                                        else if (PRG_COM[Program_No, 40] == '2')
                                        {
                                            if (IS_ON_FLAG == 1)
                                            {
                                                IS_check_NO();
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // A Min3 equal to or below Result3 places Result at or
                                        // under the excluded lower bound, which is a miss.
                                        if (PRG_COM[Program_No, 40] == '1')
                                        {
                                            if (IS_ON_FLAG == 1)
                                            {
                                                IS_check_NO();
                                            }
                                        }
                                        else if (PRG_COM[Program_No, 40] == '2')
                                        {
                                            if (IS_ON_FLAG == 0)
                                            {
                                                IS_check_OK();
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // Min's first part below Result's, both flagged 2, puts Result
                                    // under Min. For example, Min 2 with Result 6 misses the
                                    // range.
                                    if (PRG_COM[Program_No, 40] == '1')
                                    {
                                        if (IS_ON_FLAG == 1)
                                        {
                                            IS_check_NO();
                                        }
                                    }
                                    else if (PRG_COM[Program_No, 40] == '2')
                                    {
                                        if (IS_ON_FLAG == 0)
                                        {
                                            IS_check_OK();
                                        }
                                    }
                                }
                            }
                            else if ((Ser_Plus_Minus1 == 2) && (Ser_Plus_Minus_Result == 1) && (Ser_Plus_Minus2 == 1))
                            {
                                // Pattern (2, 1, 1): the lower bound is met by the flags, so only
                                // Result against Max is tested, in the ordinary direction.
                                if (Result < Max)
                                {
                                    // Example under polarity '1': Max 20 with Result 19 lies
                                    // inside and leads to OK.
                                    if (PRG_COM[Program_No, 40] == '1')
                                    {
                                        if (IS_ON_FLAG == 0)
                                        {
                                            IS_check_OK();
                                        }
                                    }
                                    else if (PRG_COM[Program_No, 40] == '2')
                                    {
                                        if (IS_ON_FLAG == 1)
                                        {
                                            IS_check_NO();
                                        }
                                    }
                                }
                                else if (Result == Max)
                                {
                                    // When Result equals Max, the second parts decide. IS_No2 2
                                    // excludes Max, so Result3 must be strictly below Max3:
                                    // Result3 5 against Max3 6 passes, and 6 against 6 misses.
                                    if (Result3 < Max3)
                                    {
                                        if (PRG_COM[Program_No, 40] == '1')
                                        {
                                            if (IS_ON_FLAG == 0)
                                            {
                                                IS_check_OK();
                                            }
                                        }
                                        else if (PRG_COM[Program_No, 40] == '2')
                                        {
                                            if (IS_ON_FLAG == 1)
                                            {
                                                IS_check_NO();
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // A Result3 at or above Max3 lands on or past the excluded
                                        // upper bound.
                                        if (PRG_COM[Program_No, 40] == '1')
                                        {
                                            if (IS_ON_FLAG == 1)
                                            {
                                                IS_check_NO();
                                            }
                                        }
                                        else if (PRG_COM[Program_No, 40] == '2')
                                        {
                                            if (IS_ON_FLAG == 0)
                                            {
                                                IS_check_OK();
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // Result's first part above Max misses the range regardless of
                                    // the second parts.
                                    if (PRG_COM[Program_No, 40] == '1')
                                    {
                                        if (IS_ON_FLAG == 1)
                                        {
                                            IS_check_NO();
                                        }
                                    }
                                    else if (PRG_COM[Program_No, 40] == '2')
                                    {
                                        if (IS_ON_FLAG == 0)
                                        {
                                            IS_check_OK();
                                        }
                                    }
                                }
                            }
                            else if ((Ser_Plus_Minus1 == Ser_Plus_Minus_Result) && (Ser_Plus_Minus_Result == Ser_Plus_Minus2))
                            {
                                // All three flags are equal, so both bounds need magnitude tests:
                                // in the ordinary direction for flag 1 and reversed for flag 2.
                                // Equal flags with any other value reach neither inner branch, so
                                // no call is made.
                                if (Ser_Plus_Minus1 == 1)
                                {
                                    // The flag 1 path tests the lower bound first, then the upper.
                                    // The Min3 tie-break is read only when the first parts of Min
                                    // and Result match.
                                    if (Min < Result)
                                    {
                                        // Example: Min 10, Max 20 and Result 15 clear both bounds
                                        // without reading any second part.
                                        if (Result < Max)
                                        {
                                            if (PRG_COM[Program_No, 40] == '1')
                                            {
                                                if (IS_ON_FLAG == 0)
                                                {
                                                    IS_check_OK();
                                                }
                                            }
                                            else if (PRG_COM[Program_No, 40] == '2')
                                            {
                                                if (IS_ON_FLAG == 1)
                                                {
                                                    IS_check_NO();
                                                }
                                            }
                                        }
                                        else if (Result == Max)
                                        {
                                            // Result's first part equals Max, so Result3 must be
                                            // strictly under Max3 because Max is excluded.
                                            if (Result3 < Max3)
                                            {
                                                if (PRG_COM[Program_No, 40] == '1')
                                                {
                                                    if (IS_ON_FLAG == 0)
                                                    {
                                                        IS_check_OK();
                                                    }
                                                }
                                                else if (PRG_COM[Program_No, 40] == '2')
                                                {
                                                    if (IS_ON_FLAG == 1)
                                                    {
                                                        IS_check_NO();
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                // A Result3 at or above Max3 is a miss; under
                                                // polarity '2' that miss produces the OK call.
                                                if (PRG_COM[Program_No, 40] == '1')
                                                {
                                                    if (IS_ON_FLAG == 1)
                                                    {
                                                        IS_check_NO();
                                                    }
                                                }
                                                else if (PRG_COM[Program_No, 40] == '2')
                                                {
                                                    if (IS_ON_FLAG == 0)
                                                    {
                                                        IS_check_OK();
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // Result above Max misses even though the lower bound
                                            // held.
                                            if (PRG_COM[Program_No, 40] == '1')
                                            {
                                                if (IS_ON_FLAG == 1)
                                                {
                                                    IS_check_NO();
                                                }
                                            }
                                            else if (PRG_COM[Program_No, 40] == '2')
                                            {
                                                if (IS_ON_FLAG == 0)
                                                {
                                                    IS_check_OK();
                                                }
                                            }
                                        }
                                    }
                                    else if (Min == Result)
                                    {
                                        // Result's first part equals Min, so only a Result3 larger
                                        // than Min3 clears the strict lower bound. The upper bound
                                        // is then tested exactly as in the branch above.
                                        if (Min3 < Result3)
                                        {
                                            // Example: Min 10 with Min3 3, Result 10 with Result3
                                            // 4, and Max 20 lie inside.
                                            if (Result < Max)
                                            {
                                                if (PRG_COM[Program_No, 40] == '1')
                                                {
                                                    if (IS_ON_FLAG == 0)
                                                    {
                                                        IS_check_OK();
                                                    }
                                                }
                                                else if (PRG_COM[Program_No, 40] == '2')
                                                {
                                                    if (IS_ON_FLAG == 1)
                                                    {
                                                        IS_check_NO();
                                                    }
                                                }
                                            }
                                            else if (Result == Max)
                                            {
                                                // Here Result's first part equals both Min and Max,
                                                // so the second parts must satisfy Min3 < Result3 <
                                                // Max3. For example, 2, 4 and 5 pass, and 2, 5 and 5
                                                // miss.
                                                if (Result3 < Max3)
                                                {
                                                    if (PRG_COM[Program_No, 40] == '1')
                                                    {
                                                        if (IS_ON_FLAG == 0)
                                                        {
                                                            IS_check_OK();
                                                        }
                                                    }
                                                    else if (PRG_COM[Program_No, 40] == '2')
                                                    {
                                                        if (IS_ON_FLAG == 1)
                                                        {
                                                            IS_check_NO();
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    // A Result3 at or above Max3 misses on the upper
                                                    // side even though the lower tie was cleared.
                                                    if (PRG_COM[Program_No, 40] == '1')
                                                    {
                                                        if (IS_ON_FLAG == 1)
                                                        {
                                                            IS_check_NO();
                                                        }
                                                    }
                                                    else if (PRG_COM[Program_No, 40] == '2')
                                                    {
                                                        if (IS_ON_FLAG == 0)
                                                        {
                                                            IS_check_OK();
                                                        }
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                // Result above Max misses after clearing the lower
                                                // tie.
                                                if (PRG_COM[Program_No, 40] == '1')
                                                {
                                                    if (IS_ON_FLAG == 1)
                                                    {
                                                        IS_check_NO();
                                                    }
                                                }
                                                else if (PRG_COM[Program_No, 40] == '2')
                                                {
                                                    if (IS_ON_FLAG == 0)
                                                    {
                                                        IS_check_OK();
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // A Min3 at or above Result3 leaves Result on or below
                                            // the excluded lower bound.
                                            if (PRG_COM[Program_No, 40] == '1')
                                            {
                                                if (IS_ON_FLAG == 1)
                                                {
                                                    IS_check_NO();
                                                }
                                            }
                                            else if (PRG_COM[Program_No, 40] == '2')
                                            {
                                                if (IS_ON_FLAG == 0)
                                                {
                                                    IS_check_OK();
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Result's first part below Min misses without reading
                                        // Max.
                                        if (PRG_COM[Program_No, 40] == '1')
                                        {
                                            if (IS_ON_FLAG == 1)
                                            {
                                                IS_check_NO();
                                            }
                                        }
                                        else if (PRG_COM[Program_No, 40] == '2')
                                        {
                                            if (IS_ON_FLAG == 0)
                                            {
                                                IS_check_OK();
                                            }
                                        }
                                    }
                                }
                                else if (Ser_Plus_Minus1 == 2)
                                {
                                    // The flag 2 path mirrors the flag 1 path with every
                                    // comparison reversed: the larger first part ranks lower, on
                                    // both bounds and in every tie-break.
                                    if (Min > Result)
                                    {
                                        // Example: Min 9, Max 2 and Result 5, all flagged 2. Since
                                        // 9 > 5 and 5 > 2, Result lies inside.
                                        if (Result > Max)
                                        {
                                            if (PRG_COM[Program_No, 40] == '1')
                                            {
                                                if (IS_ON_FLAG == 0)
                                                {
                                                    IS_check_OK();
                                                }
                                            }
                                            else if (PRG_COM[Program_No, 40] == '2')
                                            {
                                                if (IS_ON_FLAG == 1)
                                                {
                                                    IS_check_NO();
                                                }
                                            }
                                        }
                                        else if (Result == Max)
                                        {
                                            // When Result equals Max, the second parts are also
                                            // reversed: Result3 must exceed Max3, strictly,
                                            // because Max is excluded.
                                            if (Result3 > Max3)
                                            {
                                                if (PRG_COM[Program_No, 40] == '1')
                                                {
                                                    if (IS_ON_FLAG == 0)
                                                    {
                                                        IS_check_OK();
                                                    }
                                                }
                                                else if (PRG_COM[Program_No, 40] == '2')
                                                {
                                                    if (IS_ON_FLAG == 1)
                                                    {
                                                        IS_check_NO();
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                // A Result3 at or below Max3 reaches or passes the
                                                // excluded upper bound.
                                                if (PRG_COM[Program_No, 40] == '1')
                                                {
                                                    if (IS_ON_FLAG == 1)
                                                    {
                                                        IS_check_NO();
                                                    }
                                                }
                                                else if (PRG_COM[Program_No, 40] == '2')
                                                {
                                                    if (IS_ON_FLAG == 0)
                                                    {
                                                        IS_check_OK();
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // Result's first part below Max's ranks above Max when
                                            // both carry flag 2, so it misses.
                                            if (PRG_COM[Program_No, 40] == '1')
                                            {
                                                if (IS_ON_FLAG == 1)
                                                {
                                                    IS_check_NO();
                                                }
                                            }
                                            else if (PRG_COM[Program_No, 40] == '2')
                                            {
                                                if (IS_ON_FLAG == 0)
                                                {
                                                    IS_check_OK();
                                                }
                                            }
                                        }
                                    }
                                    else if (Min == Result)
                                    {
                                        // A tie with Min needs Min3 to exceed Result3 for Result
                                        // to rank above Min.
                                        if (Min3 > Result3)
                                        {
                                            if (Result > Max)
                                            {
                                                if (PRG_COM[Program_No, 40] == '1')
                                                {
                                                    if (IS_ON_FLAG == 0)
                                                    {
                                                        IS_check_OK();
                                                    }
                                                }
                                                else if (PRG_COM[Program_No, 40] == '2')
                                                {
                                                    if (IS_ON_FLAG == 1)
                                                    {
                                                        IS_check_NO();
                                                    }
                                                }
                                            }
                                            else if (Result == Max)
                                            {
                                                // Result tied with both Min and Max on the first
                                                // part needs Min3 > Result3 > Max3. For example, 6,
                                                // 4 and 3 pass.
                                                if (Result3 > Max3)
                                                {
                                                    if (PRG_COM[Program_No, 40] == '1')
                                                    {
                                                        if (IS_ON_FLAG == 0)
                                                        {
                                                            IS_check_OK();
                                                        }
                                                    }
                                                    else if (PRG_COM[Program_No, 40] == '2')
                                                    {
                                                        if (IS_ON_FLAG == 1)
                                                        {
                                                            IS_check_NO();
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    // A Result3 at or below Max3 misses the upper side
                                                    // after the lower tie was cleared.
                                                    if (PRG_COM[Program_No, 40] == '1')
                                                    {
                                                        if (IS_ON_FLAG == 1)
                                                        {
                                                            IS_check_NO();
                                                        }
                                                    }
                                                    else if (PRG_COM[Program_No, 40] == '2')
                                                    {
                                                        if (IS_ON_FLAG == 0)
                                                        {
                                                            IS_check_OK();
                                                        }
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                // After the lower tie is cleared, Result's first
                                                // part below Max ranks above Max, so it misses.
                                                if (PRG_COM[Program_No, 40] == '1')
                                                {
                                                    if (IS_ON_FLAG == 1)
                                                    {
                                                        IS_check_NO();
                                                    }
                                                }
                                                else if (PRG_COM[Program_No, 40] == '2')
                                                {
                                                    if (IS_ON_FLAG == 0)
                                                    {
                                                        IS_check_OK();
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // A Min3 at or below Result3 places Result on or below
                                            // Min.
                                            if (PRG_COM[Program_No, 40] == '1')
                                            {
                                                if (IS_ON_FLAG == 1)
                                                {
                                                    IS_check_NO();
                                                }
                                            }
                                            else if (PRG_COM[Program_No, 40] == '2')
                                            {
                                                if (IS_ON_FLAG == 0)
                                                {
                                                    IS_check_OK();
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Min's first part below Result's ranks Min above Result
                                        // when both carry flag 2, so it misses.
                                        if (PRG_COM[Program_No, 40] == '1')
                                        {
                                            if (IS_ON_FLAG == 1)
                                            {
                                                IS_check_NO();
                                            }
                                        }
                                        else if (PRG_COM[Program_No, 40] == '2')
                                        {
                                            if (IS_ON_FLAG == 0)
                                            {
                                                IS_check_OK();
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else if (IS_No2 == 3)
                        {
                            // IS_No2 3 repeats the eight flag patterns of IS_No2 2. Only the
                            // comparisons made when Result's first part equals Max change from
                            // strict to inclusive; the lower bound stays strict.
                            if ((Ser_Plus_Minus1 == 1) && (Ser_Plus_Minus_Result == 2) && (Ser_Plus_Minus2 == 1))
                            {
                                // Pattern (1, 2, 1) misses on the lower side whatever Max is, so
                                // polarity '1' leads to NO.
                                if (PRG_COM[Program_No, 40] == '1')
                                {
                                    if (IS_ON_FLAG == 1)
                                    {
                                        IS_check_NO();
                                    }
                                }
                                else if (PRG_COM[Program_No, 40] == '2')
                                {
                                    if (IS_ON_FLAG == 0)
                                    {
                                        IS_check_OK();
                                    }
                                }
                            }
                            else if ((Ser_Plus_Minus1 == 1) && (Ser_Plus_Minus_Result == 2) && (Ser_Plus_Minus2 == 2))
                            {
                                // Pattern (1, 2, 2) misses on the lower side as well.
                                if (PRG_COM[Program_No, 40] == '1')
                                {
                                    if (IS_ON_FLAG == 1)
                                    {
                                        IS_check_NO();
                                    }
                                }
                                else if (PRG_COM[Program_No, 40] == '2')
                                {
                                    if (IS_ON_FLAG == 0)
                                    {
                                        IS_check_OK();
                                    }
                                }
                            }
                            else if ((Ser_Plus_Minus1 == 1) && (Ser_Plus_Minus_Result == 1) && (Ser_Plus_Minus2 == 2))
                            {
                                // Pattern (1, 1, 2): Result ranks above a Max flagged 2, which is
                                // a miss regardless of magnitudes.
                                if (PRG_COM[Program_No, 40] == '1')
                                {
                                    if (IS_ON_FLAG == 1)
                                    {
                                        IS_check_NO();
                                    }
                                }
                                else if (PRG_COM[Program_No, 40] == '2')
                                {
                                    if (IS_ON_FLAG == 0)
                                    {
                                        IS_check_OK();
                                    }
                                }
                            }
                            else if ((Ser_Plus_Minus1 == 2) && (Ser_Plus_Minus_Result == 1) && (Ser_Plus_Minus2 == 2))
                            {
                                // Pattern (2, 1, 2): the lower bound is met and the upper
                                // exceeded, so it misses.
                                if (PRG_COM[Program_No, 40] == '1')
                                {
                                    if (IS_ON_FLAG == 1)
                                    {
                                        IS_check_NO();
                                    }
                                }
                                else if (PRG_COM[Program_No, 40] == '2')
                                {
                                    if (IS_ON_FLAG == 0)
                                    {
                                        IS_check_OK();
                                    }
                                }
                            }
                            else if ((Ser_Plus_Minus1 == 2) && (Ser_Plus_Minus_Result == 2) && (Ser_Plus_Minus2 == 1))
                            {
                                // Pattern (2, 2, 1): the upper bound is met by the flags, and the
                                // lower bound is tested in reversed order.
                                if (Min > Result)
                                {
                                    // Example: Min 8 against Result 5, both flagged 2, lies
                                    // inside.
                                    if (PRG_COM[Program_No, 40] == '1')
                                    {
                                        if (IS_ON_FLAG == 0)
                                        {
                                            IS_check_OK();
                                        }
                                    }
                                    else if (PRG_COM[Program_No, 40] == '2')
                                    {
                                        if (IS_ON_FLAG == 1)
                                        {
                                            IS_check_NO();
                                        }
                                    }
                                }
                                else if (Min == Result)
                                {
                                    // The lower bound stays strict in case 2, so Min3 must exceed
                                    // Result3.
                                    if (Min3 > Result3)
                                    {
                                        if (PRG_COM[Program_No, 40] == '1')
                                        {
                                            if (IS_ON_FLAG == 0)
                                            {
                                                IS_check_OK();
                                            }
                                        }
                                        else if (PRG_COM[Program_No, 40] == '2')
                                        {
                                            if (IS_ON_FLAG == 1)
                                            {
                                                IS_check_NO();
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // A Min3 at or below Result3 is a miss on the lower side.
                                        if (PRG_COM[Program_No, 40] == '1')
                                        {
                                            if (IS_ON_FLAG == 1)
                                            {
                                                IS_check_NO();
                                            }
                                        }
                                        else if (PRG_COM[Program_No, 40] == '2')
                                        {
                                            if (IS_ON_FLAG == 0)
                                            {
                                                IS_check_OK();
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    if (PRG_COM[Program_No, 40] == '1')
                                    {
                                        if (IS_ON_FLAG == 1)
                                        {
                                            IS_check_NO();
                                        }
                                    }
                                    else if (PRG_COM[Program_No, 40] == '2')
                                    {
                                        if (IS_ON_FLAG == 0)
                                        {
                                            IS_check_OK();
                                        }
                                    }
                                }
                            }
                            else if ((Ser_Plus_Minus1 == 2) && (Ser_Plus_Minus_Result == 1) && (Ser_Plus_Minus2 == 1))
                            {
                                // Pattern (2, 1, 1): the lower bound is met, and the upper bound
                                // is tested in the ordinary direction.
                                if (Result < Max)
                                {
                                    if (PRG_COM[Program_No, 40] == '1')
                                    {
                                        if (IS_ON_FLAG == 0)
                                        {
                                            IS_check_OK();
                                        }
                                    }
                                    else if (PRG_COM[Program_No, 40] == '2')
                                    {
                                        if (IS_ON_FLAG == 1)
                                        {
                                            IS_check_NO();
                                        }
                                    }
                                }
                                else if (Result == Max)
                                {
                                    // Inclusive upper bound: a Result3 equal to Max3 now lies
                                    // inside. For example, both at 6 pass, where IS_No2 2 would
                                    // miss.
                                    if (Result3 <= Max3)
                                    {
                                        if (PRG_COM[Program_No, 40] == '1')
                                        {
                                            if (IS_ON_FLAG == 0)
                                            {
                                                IS_check_OK();
                                            }
                                        }
                                        else if (PRG_COM[Program_No, 40] == '2')
                                        {
                                            if (IS_ON_FLAG == 1)
                                            {
                                                IS_check_NO();
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Only a Result3 above Max3 is past the bound here.
                                        if (PRG_COM[Program_No, 40] == '1')
                                        {
                                            if (IS_ON_FLAG == 1)
                                            {
                                                IS_check_NO();
                                            }
                                        }
                                        else if (PRG_COM[Program_No, 40] == '2')
                                        {
                                            if (IS_ON_FLAG == 0)
                                            {
                                                IS_check_OK();
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // Result's first part above Max misses.
                                    if (PRG_COM[Program_No, 40] == '1')
                                    {
                                        if (IS_ON_FLAG == 1)
                                        {
                                            IS_check_NO();
                                        }
                                    }
                                    else if (PRG_COM[Program_No, 40] == '2')
                                    {
                                        if (IS_ON_FLAG == 0)
                                        {
                                            IS_check_OK();
                                        }
                                    }
                                }
                            }
                            else if ((Ser_Plus_Minus1 == Ser_Plus_Minus_Result) && (Ser_Plus_Minus_Result == Ser_Plus_Minus2))
                            {
                                // All flags equal at 1: the same tests as IS_No2 2, except where
                                // Result's first part equals Max.
                                if (Ser_Plus_Minus1 == 1)
                                {
                                    if (Min < Result)
                                    {
                                        // Example with Min 10 and Max 20: Result 20 with Result3
                                        // at or below Max3 lies inside, and Result 21 does not.
                                        if (Result < Max)
                                        {
                                            if (PRG_COM[Program_No, 40] == '1')
                                            {
                                                if (IS_ON_FLAG == 0)
                                                {
                                                    IS_check_OK();
                                                }
                                            }
                                            else if (PRG_COM[Program_No, 40] == '2')
                                            {
                                                if (IS_ON_FLAG == 1)
                                                {
                                                    IS_check_NO();
                                                }
                                            }
                                        }
                                        else if (Result == Max)
                                        {
                                            // Inclusive: Result3 may equal Max3.
                                            if (Result3 <= Max3)
                                            {
                                                if (PRG_COM[Program_No, 40] == '1')
                                                {
                                                    if (IS_ON_FLAG == 0)
                                                    {
                                                        IS_check_OK();
                                                    }
                                                }
                                                else if (PRG_COM[Program_No, 40] == '2')
                                                {
                                                    if (IS_ON_FLAG == 1)
                                                    {
                                                        IS_check_NO();
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                // A Result3 above Max3 misses.
                                                if (PRG_COM[Program_No, 40] == '1')
                                                {
                                                    if (IS_ON_FLAG == 1)
                                                    {
                                                        IS_check_NO();
                                                    }
                                                }
                                                else if (PRG_COM[Program_No, 40] == '2')
                                                {
                                                    if (IS_ON_FLAG == 0)
                                                    {
                                                        IS_check_OK();
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            if (PRG_COM[Program_No, 40] == '1')
                                            {
                                                if (IS_ON_FLAG == 1)
                                                {
                                                    IS_check_NO();
                                                }
                                            }
                                            else if (PRG_COM[Program_No, 40] == '2')
                                            {
                                                if (IS_ON_FLAG == 0)
                                                {
                                                    IS_check_OK();
                                                }
                                            }
                                        }
                                    }
                                    else if (Min == Result)
                                    {
                                        // A tie with Min still needs Min3 < Result3, because the
                                        // lower bound is strict throughout case 2.
                                        if (Min3 < Result3)
                                        {
                                            if (Result < Max)
                                            {
                                                if (PRG_COM[Program_No, 40] == '1')
                                                {
                                                    if (IS_ON_FLAG == 0)
                                                    {
                                                        IS_check_OK();
                                                    }
                                                }
                                                else if (PRG_COM[Program_No, 40] == '2')
                                                {
                                                    if (IS_ON_FLAG == 1)
                                                    {
                                                        IS_check_NO();
                                                    }
                                                }
                                            }
                                            else if (Result == Max)
                                            {
                                                // A tie with both bounds on the first part needs
                                                // Min3 < Result3 <= Max3. For example, 2, 5 and 5
                                                // pass.
                                                if (Result3 <= Max3)
                                                {
                                                    if (PRG_COM[Program_No, 40] == '1')
                                                    {
                                                        if (IS_ON_FLAG == 0)
                                                        {
                                                            IS_check_OK();
                                                        }
                                                    }
                                                    else if (PRG_COM[Program_No, 40] == '2')
                                                    {
                                                        if (IS_ON_FLAG == 1)
                                                        {
                                                            IS_check_NO();
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    if (PRG_COM[Program_No, 40] == '1')
                                                    {
                                                        if (IS_ON_FLAG == 1)
                                                        {
                                                            IS_check_NO();
                                                        }
                                                    }
                                                    else if (PRG_COM[Program_No, 40] == '2')
                                                    {
                                                        if (IS_ON_FLAG == 0)
                                                        {
                                                            IS_check_OK();
                                                        }
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                if (PRG_COM[Program_No, 40] == '1')
                                                {
                                                    if (IS_ON_FLAG == 1)
                                                    {
                                                        IS_check_NO();
                                                    }
                                                }
                                                else if (PRG_COM[Program_No, 40] == '2')
                                                {
                                                    if (IS_ON_FLAG == 0)
                                                    {
                                                        IS_check_OK();
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // A Min3 at or above Result3 misses on the lower side.
                                            if (PRG_COM[Program_No, 40] == '1')
                                            {
                                                if (IS_ON_FLAG == 1)
                                                {
                                                    IS_check_NO();
                                                }
                                            }
                                            else if (PRG_COM[Program_No, 40] == '2')
                                            {
                                                if (IS_ON_FLAG == 0)
                                                {
                                                    IS_check_OK();
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Result's first part below Min misses.
                                        if (PRG_COM[Program_No, 40] == '1')
                                        {
                                            if (IS_ON_FLAG == 1)
                                            {
                                                IS_check_NO();
                                            }
                                        }
                                        else if (PRG_COM[Program_No, 40] == '2')
                                        {
                                            if (IS_ON_FLAG == 0)
                                            {
                                                IS_check_OK();
                                            }
                                        }
                                    }
                                }
                                else if (Ser_Plus_Minus1 == 2)
                                {
                                    // The flag 2 path of IS_No2 3 reverses every comparison, as in
                                    // IS_No2 2.
                                    if (Min > Result)
                                    {
                                        if (Result > Max)
                                        {
                                            if (PRG_COM[Program_No, 40] == '1')
                                            {
                                                if (IS_ON_FLAG == 0)
                                                {
                                                    IS_check_OK();
                                                }
                                            }
                                            else if (PRG_COM[Program_No, 40] == '2')
                                            {
                                                if (IS_ON_FLAG == 1)
                                                {
                                                    IS_check_NO();
                                                }
                                            }
                                        }
                                        else if (Result == Max)
                                        {
                                            // Reversed and inclusive: a Result3 at or above Max3
                                            // passes. For example, Min 9, Max 2 and Result 2, all
                                            // flagged 2, with Result3 7 against Max3 7 lie inside.
                                            if (Result3 >= Max3)
                                            {
                                                if (PRG_COM[Program_No, 40] == '1')
                                                {
                                                    if (IS_ON_FLAG == 0)
                                                    {
                                                        IS_check_OK();
                                                    }
                                                }
                                                else if (PRG_COM[Program_No, 40] == '2')
                                                {
                                                    if (IS_ON_FLAG == 1)
                                                    {
                                                        IS_check_NO();
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                // A Result3 below Max3 ranks above Max in this
                                                // reversed order and misses.
                                                if (PRG_COM[Program_No, 40] == '1')
                                                {
                                                    if (IS_ON_FLAG == 1)
                                                    {
                                                        IS_check_NO();
                                                    }
                                                }
                                                else if (PRG_COM[Program_No, 40] == '2')
                                                {
                                                    if (IS_ON_FLAG == 0)
                                                    {
                                                        IS_check_OK();
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            if (PRG_COM[Program_No, 40] == '1')
                                            {
                                                if (IS_ON_FLAG == 1)
                                                {
                                                    IS_check_NO();
                                                }
                                            }
                                            else if (PRG_COM[Program_No, 40] == '2')
                                            {
                                                if (IS_ON_FLAG == 0)
                                                {
                                                    IS_check_OK();
                                                }
                                            }
                                        }
                                    }
                                    else if (Min == Result)
                                    {
                                        // A tie with Min still needs Min3 to exceed Result3
                                        // strictly.
                                        if (Min3 > Result3)
                                        {
                                            if (Result > Max)
                                            {
                                                if (PRG_COM[Program_No, 40] == '1')
                                                {
                                                    if (IS_ON_FLAG == 0)
                                                    {
                                                        IS_check_OK();
                                                    }
                                                }
                                                else if (PRG_COM[Program_No, 40] == '2')
                                                {
                                                    if (IS_ON_FLAG == 1)
                                                    {
                                                        IS_check_NO();
                                                    }
                                                }
                                            }
                                            else if (Result == Max)
                                            {
                                                // A tie with both bounds needs Min3 > Result3 >=
                                                // Max3.
                                                if (Result3 >= Max3)
                                                {
                                                    if (PRG_COM[Program_No, 40] == '1')
                                                    {
                                                        if (IS_ON_FLAG == 0)
                                                        {
                                                            IS_check_OK();
                                                        }
                                                    }
                                                    else if (PRG_COM[Program_No, 40] == '2')
                                                    {
                                                        if (IS_ON_FLAG == 1)
                                                        {
                                                            IS_check_NO();
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    if (PRG_COM[Program_No, 40] == '1')
                                                    {
                                                        if (IS_ON_FLAG == 1)
                                                        {
                                                            IS_check_NO();
                                                        }
                                                    }
                                                    else if (PRG_COM[Program_No, 40] == '2')
                                                    {
                                                        if (IS_ON_FLAG == 0)
                                                        {
                                                            IS_check_OK();
                                                        }
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                if (PRG_COM[Program_No, 40] == '1')
                                                {
                                                    if (IS_ON_FLAG == 1)
                                                    {
                                                        IS_check_NO();
                                                    }
                                                }
                                                else if (PRG_COM[Program_No, 40] == '2')
                                                {
                                                    if (IS_ON_FLAG == 0)
                                                    {
                                                        IS_check_OK();
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // A Min3 at or below Result3 misses on the lower side.
                                            if (PRG_COM[Program_No, 40] == '1')
                                            {
                                                if (IS_ON_FLAG == 1)
                                                {
                                                    IS_check_NO();
                                                }
                                            }
                                            else if (PRG_COM[Program_No, 40] == '2')
                                            {
                                                if (IS_ON_FLAG == 0)
                                                {
                                                    IS_check_OK();
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Min's first part below Result's misses.
                                        if (PRG_COM[Program_No, 40] == '1')
                                        {
                                            if (IS_ON_FLAG == 1)
                                            {
                                                IS_check_NO();
                                            }
                                        }
                                        else if (PRG_COM[Program_No, 40] == '2')
                                        {
                                            if (IS_ON_FLAG == 0)
                                            {
                                                IS_check_OK();
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // This break ends case 2. The IS_No2 0 test and the later IS_No2 tests are
                    // separate ifs, but only the one matching IS_No2 runs.
                    break;
                // Case 3 tests Min <= Result. It has the same structure as case 2 with the lower
                // bound made inclusive, while the upper bound still follows IS_No2: 2 excludes Max
                // and 3 includes it.
                case 3:
                    if ((CNV_HEX(PRG_COM[Program_No, 1]) == 8) || (CNV_HEX(PRG_COM[Program_No, 1]) == 9))
                    {
                        if (IS_No2 == 0)
                        {
                            // Min 10 with Result 10 now passes, and Result 9 fails.
                            if (Min <= Result)
                            {
                                if (IS_ON_FLAG == 0)
                                {
                                    IS_check_OK();
                                }
                            }
                            else
                            {
                                if (IS_ON_FLAG == 1)
                                {
                                    IS_check_NO();
                                }
                            }
                        }
                        else if (IS_No2 == 2)
                        {
                            // Min 10 and Max 20: Result 10 passes and Result 20 fails.
                            if ((Min <= Result) && (Result < Max))
                            {
                                if (IS_ON_FLAG == 0)
                                {
                                    IS_check_OK();
                                }
                            }
                            else
                            {
                                if (IS_ON_FLAG == 1)
                                {
                                    IS_check_NO();
                                }
                            }
                        }
                        else if (IS_No2 == 3)
                        {
                            // Both ends inclusive: Min 10 and Max 20 accept every Result from 10
                            // through 20.
                            if ((Min <= Result) && (Result <= Max))
                            {
                                if (IS_ON_FLAG == 0)
                                {
                                    IS_check_OK();
                                }
                            }
                            else
                            {
                                if (IS_ON_FLAG == 1)
                                {
                                    IS_check_NO();
                                }
                            }
                        }
                    }
                    else if (CNV_HEX(PRG_COM[Program_No, 1]) == 10)
                    {
                        // Code 10 with a single inclusive bound: the flags decide when they
                        // differ, as in case 2. Flag values other than 1 and 2 make no call.
                        if (IS_No2 == 0)
                        {
                            // Min flagged 2 against Result flagged 1 passes at once.
                            if ((Ser_Plus_Minus1 == 2) && (Ser_Plus_Minus_Result == 1))
                            {
                                if (IS_ON_FLAG == 0)
                                {
                                    IS_check_OK();
                                }
                            }
                            else if ((Ser_Plus_Minus1 == 1) && (Ser_Plus_Minus_Result == 2))
                            {
                                // Min flagged 1 against Result flagged 2 fails at once.
                                if (IS_ON_FLAG == 1)
                                {
                                    IS_check_NO();
                                }
                            }
                            else if ((Ser_Plus_Minus1 == 2) && (Ser_Plus_Minus_Result == 2))
                            {
                                // Both flagged 2: the reversed test, in which the larger first
                                // part ranks lower.
                                if (Min > Result)
                                {
                                    if (IS_ON_FLAG == 0)
                                    {
                                        IS_check_OK();
                                    }
                                }
                                else if (Min == Result)
                                {
                                    // On a tie, a Min3 equal to Result3 now passes because the
                                    // bound is inclusive. For example, 30 against 30 passes, and
                                    // 29 against 30 fails.
                                    if (Min3 >= Result3)
                                    {
                                        if (IS_ON_FLAG == 0)
                                        {
                                            IS_check_OK();
                                        }
                                    }
                                    else
                                    {
                                        if (IS_ON_FLAG == 1)
                                        {
                                            IS_check_NO();
                                        }
                                    }
                                }
                                else
                                {
                                    // Min's first part below Result's misses when both are flagged
                                    // 2.
                                    if (IS_ON_FLAG == 1)
                                    {
                                        IS_check_NO();
                                    }
                                }
                            }
                            else if ((Ser_Plus_Minus1 == 1) && (Ser_Plus_Minus_Result == 1))
                            {
                                // Both flagged 1: the ordinary direction.
                                if (Min < Result)
                                {
                                    if (IS_ON_FLAG == 0)
                                    {
                                        IS_check_OK();
                                    }
                                }
                                else if (Min == Result)
                                {
                                    // On a tie, a Min3 at or below Result3 passes. For example, 10
                                    // against 10 passes.
                                    if (Min3 <= Result3)
                                    {
                                        if (IS_ON_FLAG == 0)
                                        {
                                            IS_check_OK();
                                        }
                                    }
                                    else
                                    {
                                        if (IS_ON_FLAG == 1)
                                        {
                                            IS_check_NO();
                                        }
                                    }
                                }
                                else
                                {
                                    // Result's first part below Min's fails.
                                    if (IS_ON_FLAG == 1)
                                    {
                                        IS_check_NO();
                                    }
                                }
                            }
                        }
                        // Code-10 range for case 3: the same eight flag patterns and column 40
                        // polarity as case 2, with the lower tie-break made inclusive.
                        if (IS_No2 == 2)
                        {
                            // Pattern (1, 2, 1): Result ranks below Min, which is a miss.
                            if ((Ser_Plus_Minus1 == 1) && (Ser_Plus_Minus_Result == 2) && (Ser_Plus_Minus2 == 1))
                            {
                                if (PRG_COM[Program_No, 40] == '1')
                                {
                                    if (IS_ON_FLAG == 1)
                                    {
                                        IS_check_NO();
                                    }
                                }
                                else if (PRG_COM[Program_No, 40] == '2')
                                {
                                    if (IS_ON_FLAG == 0)
                                    {
                                        IS_check_OK();
                                    }
                                }
                            }
                            else if ((Ser_Plus_Minus1 == 1) && (Ser_Plus_Minus_Result == 2) && (Ser_Plus_Minus2 == 2))
                            {
                                if (PRG_COM[Program_No, 40] == '1')
                                {
                                    if (IS_ON_FLAG == 1)
                                    {
                                        IS_check_NO();
                                    }
                                }
                                else if (PRG_COM[Program_No, 40] == '2')
                                {
                                    if (IS_ON_FLAG == 0)
                                    {
                                        IS_check_OK();
                                    }
                                }
                            }
                            else if ((Ser_Plus_Minus1 == 1) && (Ser_Plus_Minus_Result == 1) && (Ser_Plus_Minus2 == 2))
                            {
                                // Pattern (1, 1, 2): Result ranks above the Max flagged 2, which
                                // is a miss.
                                if (PRG_COM[Program_No, 40] == '1')
                                {
                                    if (IS_ON_FLAG == 1)
                                    {
                                        IS_check_NO();
                                    }
                                }
                                else if (PRG_COM[Program_No, 40] == '2')
                                {
                                    if (IS_ON_FLAG == 0)
                                    {
                                        IS_check_OK();
                                    }
                                }
                            }
                            else if ((Ser_Plus_Minus1 == 2) && (Ser_Plus_Minus_Result == 1) && (Ser_Plus_Minus2 == 2))
                            {
                                // Pattern (2, 1, 2): Result ranks above the Max flagged 2, which
                                // is a miss.
                                if (PRG_COM[Program_No, 40] == '1')
                                {
                                    if (IS_ON_FLAG == 1)
                                    {
                                        IS_check_NO();
                                    }
                                }
                                else if (PRG_COM[Program_No, 40] == '2')
                                {
                                    if (IS_ON_FLAG == 0)
                                    {
                                        IS_check_OK();
                                    }
                                }
                            }
                            else if ((Ser_Plus_Minus1 == 2) && (Ser_Plus_Minus_Result == 2) && (Ser_Plus_Minus2 == 1))
                            {
                                // Pattern (2, 2, 1): only the lower bound is tested, in reversed
                                // order.
                                if (Min > Result)
                                {
                                    if (PRG_COM[Program_No, 40] == '1')
                                    {
                                        if (IS_ON_FLAG == 0)
                                        {
                                            IS_check_OK();
                                        }
                                    }
                                    else if (PRG_COM[Program_No, 40] == '2')
                                    {
                                        if (IS_ON_FLAG == 1)
                                        {
                                            IS_check_NO();
                                        }
                                    }
                                }
                                else if (Min == Result)
                                {
                                    // Inclusive lower tie: Min3 >= Result3 lies inside.
                                    if (Min3 >= Result3)
                                    {
                                        if (PRG_COM[Program_No, 40] == '1')
                                        {
                                            if (IS_ON_FLAG == 0)
                                            {
                                                IS_check_OK();
                                            }
                                        }
                                        else if (PRG_COM[Program_No, 40] == '2')
                                        {
                                            if (IS_ON_FLAG == 1)
                                            {
                                                IS_check_NO();
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // A Min3 below Result3 misses.
                                        if (PRG_COM[Program_No, 40] == '1')
                                        {
                                            if (IS_ON_FLAG == 1)
                                            {
                                                IS_check_NO();
                                            }
                                        }
                                        else if (PRG_COM[Program_No, 40] == '2')
                                        {
                                            if (IS_ON_FLAG == 0)
                                            {
                                                IS_check_OK();
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    if (PRG_COM[Program_No, 40] == '1')
                                    {
                                        if (IS_ON_FLAG == 1)
                                        {
                                            IS_check_NO();
                                        }
                                    }
                                    else if (PRG_COM[Program_No, 40] == '2')
                                    {
                                        if (IS_ON_FLAG == 0)
                                        {
                                            IS_check_OK();
                                        }
                                    }
                                }
                            }
                            else if ((Ser_Plus_Minus1 == 2) && (Ser_Plus_Minus_Result == 1) && (Ser_Plus_Minus2 == 1))
                            {
                                // Pattern (2, 1, 1): only the upper bound is tested, and IS_No2 2
                                // keeps it strict.
                                if (Result < Max)
                                {
                                    if (PRG_COM[Program_No, 40] == '1')
                                    {
                                        if (IS_ON_FLAG == 0)
                                        {
                                            IS_check_OK();
                                        }
                                    }
                                    else if (PRG_COM[Program_No, 40] == '2')
                                    {
                                        if (IS_ON_FLAG == 1)
                                        {
                                            IS_check_NO();
                                        }
                                    }
                                }
                                else if (Result == Max)
                                {
                                    // Result3 must be strictly below Max3.
                                    if (Result3 < Max3)
                                    {
                                        if (PRG_COM[Program_No, 40] == '1')
                                        {
                                            if (IS_ON_FLAG == 0)
                                            {
                                                IS_check_OK();
                                            }
                                        }
                                        else if (PRG_COM[Program_No, 40] == '2')
                                        {
                                            if (IS_ON_FLAG == 1)
                                            {
                                                IS_check_NO();
                                            }
                                        }
                                    }
                                    else
                                    {
                                        if (PRG_COM[Program_No, 40] == '1')
                                        {
                                            if (IS_ON_FLAG == 1)
                                            {
                                                IS_check_NO();
                                            }
                                        }
                                        else if (PRG_COM[Program_No, 40] == '2')
                                        {
                                            if (IS_ON_FLAG == 0)
                                            {
                                                IS_check_OK();
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    if (PRG_COM[Program_No, 40] == '1')
                                    {
                                        if (IS_ON_FLAG == 1)
                                        {
                                            IS_check_NO();
                                        }
                                    }
                                    else if (PRG_COM[Program_No, 40] == '2')
                                    {
                                        if (IS_ON_FLAG == 0)
                                        {
                                            IS_check_OK();
                                        }
                                    }
                                }
                            }
                            else if ((Ser_Plus_Minus1 == Ser_Plus_Minus_Result) && (Ser_Plus_Minus_Result == Ser_Plus_Minus2))
                            {
                                // All flags equal: flag 1 uses the ordinary direction and flag 2
                                // the reversed one.
                                if (Ser_Plus_Minus1 == 1)
                                {
                                    if (Min < Result)
                                    {
                                        // Example: Min 10, Max 20 and Result 15 lie inside.
                                        if (Result < Max)
                                        {
                                            if (PRG_COM[Program_No, 40] == '1')
                                            {
                                                if (IS_ON_FLAG == 0)
                                                {
                                                    IS_check_OK();
                                                }
                                            }
                                            else if (PRG_COM[Program_No, 40] == '2')
                                            {
                                                if (IS_ON_FLAG == 1)
                                                {
                                                    IS_check_NO();
                                                }
                                            }
                                        }
                                        else if (Result == Max)
                                        {
                                            // When Result's first part equals Max, Result3 must be
                                            // strictly below Max3.
                                            if (Result3 < Max3)
                                            {
                                                if (PRG_COM[Program_No, 40] == '1')
                                                {
                                                    if (IS_ON_FLAG == 0)
                                                    {
                                                        IS_check_OK();
                                                    }
                                                }
                                                else if (PRG_COM[Program_No, 40] == '2')
                                                {
                                                    if (IS_ON_FLAG == 1)
                                                    {
                                                        IS_check_NO();
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                if (PRG_COM[Program_No, 40] == '1')
                                                {
                                                    if (IS_ON_FLAG == 1)
                                                    {
                                                        IS_check_NO();
                                                    }
                                                }
                                                else if (PRG_COM[Program_No, 40] == '2')
                                                {
                                                    if (IS_ON_FLAG == 0)
                                                    {
                                                        IS_check_OK();
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            if (PRG_COM[Program_No, 40] == '1')
                                            {
                                                if (IS_ON_FLAG == 1)
                                                {
                                                    IS_check_NO();
                                                }
                                            }
                                            else if (PRG_COM[Program_No, 40] == '2')
                                            {
                                                if (IS_ON_FLAG == 0)
                                                {
                                                    IS_check_OK();
                                                }
                                            }
                                        }
                                    }
                                    else if (Min == Result)
                                    {
                                        // A tie with Min is inclusive here: Min3 <= Result3.
                                        if (Min3 <= Result3)
                                        {
                                            if (Result < Max)
                                            {
                                                if (PRG_COM[Program_No, 40] == '1')
                                                {
                                                    if (IS_ON_FLAG == 0)
                                                    {
                                                        IS_check_OK();
                                                    }
                                                }
                                                else if (PRG_COM[Program_No, 40] == '2')
                                                {
                                                    if (IS_ON_FLAG == 1)
                                                    {
                                                        IS_check_NO();
                                                    }
                                                }
                                            }
                                            else if (Result == Max)
                                            {
                                                // A tie with both bounds needs Min3 <= Result3 <
                                                // Max3. For example, 4, 4 and 5 pass.
                                                if (Result3 < Max3)
                                                {
                                                    if (PRG_COM[Program_No, 40] == '1')
                                                    {
                                                        if (IS_ON_FLAG == 0)
                                                        {
                                                            IS_check_OK();
                                                        }
                                                    }
                                                    else if (PRG_COM[Program_No, 40] == '2')
                                                    {
                                                        if (IS_ON_FLAG == 1)
                                                        {
                                                            IS_check_NO();
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    if (PRG_COM[Program_No, 40] == '1')
                                                    {
                                                        if (IS_ON_FLAG == 1)
                                                        {
                                                            IS_check_NO();
                                                        }
                                                    }
                                                    else if (PRG_COM[Program_No, 40] == '2')
                                                    {
                                                        if (IS_ON_FLAG == 0)
                                                        {
                                                            IS_check_OK();
                                                        }
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                if (PRG_COM[Program_No, 40] == '1')
                                                {
                                                    if (IS_ON_FLAG == 1)
                                                    {
                                                        IS_check_NO();
                                                    }
                                                }
                                                else if (PRG_COM[Program_No, 40] == '2')
                                                {
                                                    if (IS_ON_FLAG == 0)
                                                    {
                                                        IS_check_OK();
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // A Min3 above Result3 misses.
                                            if (PRG_COM[Program_No, 40] == '1')
                                            {
                                                if (IS_ON_FLAG == 1)
                                                {
                                                    IS_check_NO();
                                                }
                                            }
                                            else if (PRG_COM[Program_No, 40] == '2')
                                            {
                                                if (IS_ON_FLAG == 0)
                                                {
                                                    IS_check_OK();
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        if (PRG_COM[Program_No, 40] == '1')
                                        {
                                            if (IS_ON_FLAG == 1)
                                            {
                                                IS_check_NO();
                                            }
                                        }
                                        else if (PRG_COM[Program_No, 40] == '2')
                                        {
                                            if (IS_ON_FLAG == 0)
                                            {
                                                IS_check_OK();
                                            }
                                        }
                                    }
                                }
                                else if (Ser_Plus_Minus1 == 2)
                                {
                                    // Flag 2: reversed comparisons on both bounds.
                                    if (Min > Result)
                                    {
                                        if (Result > Max)
                                        {
                                            if (PRG_COM[Program_No, 40] == '1')
                                            {
                                                if (IS_ON_FLAG == 0)
                                                {
                                                    IS_check_OK();
                                                }
                                            }
                                            else if (PRG_COM[Program_No, 40] == '2')
                                            {
                                                if (IS_ON_FLAG == 1)
                                                {
                                                    IS_check_NO();
                                                }
                                            }
                                        }
                                        else if (Result == Max)
                                        {
                                            // Result3 must exceed Max3 strictly, since IS_No2 2
                                            // excludes Max.
                                            if (Result3 > Max3)
                                            {
                                                if (PRG_COM[Program_No, 40] == '1')
                                                {
                                                    if (IS_ON_FLAG == 0)
                                                    {
                                                        IS_check_OK();
                                                    }
                                                }
                                                else if (PRG_COM[Program_No, 40] == '2')
                                                {
                                                    if (IS_ON_FLAG == 1)
                                                    {
                                                        IS_check_NO();
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                if (PRG_COM[Program_No, 40] == '1')
                                                {
                                                    if (IS_ON_FLAG == 1)
                                                    {
                                                        IS_check_NO();
                                                    }
                                                }
                                                else if (PRG_COM[Program_No, 40] == '2')
                                                {
                                                    if (IS_ON_FLAG == 0)
                                                    {
                                                        IS_check_OK();
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            if (PRG_COM[Program_No, 40] == '1')
                                            {
                                                if (IS_ON_FLAG == 1)
                                                {
                                                    IS_check_NO();
                                                }
                                            }
                                            else if (PRG_COM[Program_No, 40] == '2')
                                            {
                                                if (IS_ON_FLAG == 0)
                                                {
                                                    IS_check_OK();
                                                }
                                            }
                                        }
                                    }
                                    else if (Min == Result)
                                    {
                                        // A tie with Min is inclusive and reversed: Min3 >=
                                        // Result3.
                                        if (Min3 >= Result3)
                                        {
                                            if (Result > Max)
                                            {
                                                if (PRG_COM[Program_No, 40] == '1')
                                                {
                                                    if (IS_ON_FLAG == 0)
                                                    {
                                                        IS_check_OK();
                                                    }
                                                }
                                                else if (PRG_COM[Program_No, 40] == '2')
                                                {
                                                    if (IS_ON_FLAG == 1)
                                                    {
                                                        IS_check_NO();
                                                    }
                                                }
                                            }
                                            else if (Result == Max)
                                            {
                                                // A tie with both bounds needs Min3 >= Result3 >
                                                // Max3.
                                                if (Result3 > Max3)
                                                {
                                                    if (PRG_COM[Program_No, 40] == '1')
                                                    {
                                                        if (IS_ON_FLAG == 0)
                                                        {
                                                            IS_check_OK();
                                                        }
                                                    }
                                                    else if (PRG_COM[Program_No, 40] == '2')
                                                    {
                                                        if (IS_ON_FLAG == 1)
                                                        {
                                                            IS_check_NO();
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    if (PRG_COM[Program_No, 40] == '1')
                                                    {
                                                        if (IS_ON_FLAG == 1)
                                                        {
                                                            IS_check_NO();
                                                        }
                                                    }
                                                    else if (PRG_COM[Program_No, 40] == '2')
                                                    {
                                                        if (IS_ON_FLAG == 0)
                                                        {
                                                            IS_check_OK();
                                                        }
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                if (PRG_COM[Program_No, 40] == '1')
                                                {
                                                    if (IS_ON_FLAG == 1)
                                                    {
                                                        IS_check_NO();
                                                    }
                                                }
                                                else if (PRG_COM[Program_No, 40] == '2')
                                                {
                                                    if (IS_ON_FLAG == 0)
                                                    {
                                                        IS_check_OK();
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // A Min3 below Result3 misses.
                                            if (PRG_COM[Program_No, 40] == '1')
                                            {
                                                if (IS_ON_FLAG == 1)
                                                {
                                                    IS_check_NO();
                                                }
                                            }
                                            else if (PRG_COM[Program_No, 40] == '2')
                                            {
                                                if (IS_ON_FLAG == 0)
                                                {
                                                    IS_check_OK();
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        if (PRG_COM[Program_No, 40] == '1')
                                        {
                                            if (IS_ON_FLAG == 1)
                                            {
                                                IS_check_NO();
                                            }
                                        }
                                        else if (PRG_COM[Program_No, 40] == '2')
                                        {
                                            if (IS_ON_FLAG == 0)
                                            {
                                                IS_check_OK();
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else if (IS_No2 == 3)
                        {
                            // IS_No2 3 in case 3: both ends are inclusive in every tie-break.
                            if ((Ser_Plus_Minus1 == 1) && (Ser_Plus_Minus_Result == 2) && (Ser_Plus_Minus2 == 1))
                            {
                                // Pattern (1, 2, 1): the lower-side miss is decided by the flags.
                                if (PRG_COM[Program_No, 40] == '1')
                                {
                                    if (IS_ON_FLAG == 1)
                                    {
                                        IS_check_NO();
                                    }
                                }
                                else if (PRG_COM[Program_No, 40] == '2')
                                {
                                    if (IS_ON_FLAG == 0)
                                    {
                                        IS_check_OK();
                                    }
                                }
                            }
                            else if ((Ser_Plus_Minus1 == 1) && (Ser_Plus_Minus_Result == 2) && (Ser_Plus_Minus2 == 2))
                            {
                                if (PRG_COM[Program_No, 40] == '1')
                                {
                                    if (IS_ON_FLAG == 1)
                                    {
                                        IS_check_NO();
                                    }
                                }
                                else if (PRG_COM[Program_No, 40] == '2')
                                {
                                    if (IS_ON_FLAG == 0)
                                    {
                                        IS_check_OK();
                                    }
                                }
                            }
                            else if ((Ser_Plus_Minus1 == 1) && (Ser_Plus_Minus_Result == 1) && (Ser_Plus_Minus2 == 2))
                            {
                                // Pattern (1, 1, 2): the upper-side miss is decided by the flags.
                                if (PRG_COM[Program_No, 40] == '1')
                                {
                                    if (IS_ON_FLAG == 1)
                                    {
                                        IS_check_NO();
                                    }
                                }
                                else if (PRG_COM[Program_No, 40] == '2')
                                {
                                    if (IS_ON_FLAG == 0)
                                    {
                                        IS_check_OK();
                                    }
                                }
                            }
                            else if ((Ser_Plus_Minus1 == 2) && (Ser_Plus_Minus_Result == 1) && (Ser_Plus_Minus2 == 2))
                            {
                                if (PRG_COM[Program_No, 40] == '1')
                                {
                                    if (IS_ON_FLAG == 1)
                                    {
                                        IS_check_NO();
                                    }
                                }
                                else if (PRG_COM[Program_No, 40] == '2')
                                {
                                    if (IS_ON_FLAG == 0)
                                    {
                                        IS_check_OK();
                                    }
                                }
                            }
                            else if ((Ser_Plus_Minus1 == 2) && (Ser_Plus_Minus_Result == 2) && (Ser_Plus_Minus2 == 1))
                            {
                                // Pattern (2, 2, 1): the lower bound is tested, reversed.
                                if (Min > Result)
                                {
                                    if (PRG_COM[Program_No, 40] == '1')
                                    {
                                        if (IS_ON_FLAG == 0)
                                        {
                                            IS_check_OK();
                                        }
                                    }
                                    else if (PRG_COM[Program_No, 40] == '2')
                                    {
                                        if (IS_ON_FLAG == 1)
                                        {
                                            IS_check_NO();
                                        }
                                    }
                                }
                                else if (Min == Result)
                                {
                                    // Min3 >= Result3 is inclusive.
                                    if (Min3 >= Result3)
                                    {
                                        if (PRG_COM[Program_No, 40] == '1')
                                        {
                                            if (IS_ON_FLAG == 0)
                                            {
                                                IS_check_OK();
                                            }
                                        }
                                        else if (PRG_COM[Program_No, 40] == '2')
                                        {
                                            if (IS_ON_FLAG == 1)
                                            {
                                                IS_check_NO();
                                            }
                                        }
                                    }
                                    else
                                    {
                                        if (PRG_COM[Program_No, 40] == '1')
                                        {
                                            if (IS_ON_FLAG == 1)
                                            {
                                                IS_check_NO();
                                            }
                                        }
                                        else if (PRG_COM[Program_No, 40] == '2')
                                        {
                                            if (IS_ON_FLAG == 0)
                                            {
                                                IS_check_OK();
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    if (PRG_COM[Program_No, 40] == '1')
                                    {
                                        if (IS_ON_FLAG == 1)
                                        {
                                            IS_check_NO();
                                        }
                                    }
                                    else if (PRG_COM[Program_No, 40] == '2')
                                    {
                                        if (IS_ON_FLAG == 0)
                                        {
                                            IS_check_OK();
                                        }
                                    }
                                }
                            }
                            else if ((Ser_Plus_Minus1 == 2) && (Ser_Plus_Minus_Result == 1) && (Ser_Plus_Minus2 == 1))
                            {
                                // Pattern (2, 1, 1): the upper bound is tested in the ordinary
                                // direction.
                                if (Result < Max)
                                {
                                    if (PRG_COM[Program_No, 40] == '1')
                                    {
                                        if (IS_ON_FLAG == 0)
                                        {
                                            IS_check_OK();
                                        }
                                    }
                                    else if (PRG_COM[Program_No, 40] == '2')
                                    {
                                        if (IS_ON_FLAG == 1)
                                        {
                                            IS_check_NO();
                                        }
                                    }
                                }
                                else if (Result == Max)
                                {
                                    // Result3 <= Max3 is inclusive.
                                    if (Result3 <= Max3)
                                    {
                                        if (PRG_COM[Program_No, 40] == '1')
                                        {
                                            if (IS_ON_FLAG == 0)
                                            {
                                                IS_check_OK();
                                            }
                                        }
                                        else if (PRG_COM[Program_No, 40] == '2')
                                        {
                                            if (IS_ON_FLAG == 1)
                                            {
                                                IS_check_NO();
                                            }
                                        }
                                    }
                                    else
                                    {
                                        if (PRG_COM[Program_No, 40] == '1')
                                        {
                                            if (IS_ON_FLAG == 1)
                                            {
                                                IS_check_NO();
                                            }
                                        }
                                        else if (PRG_COM[Program_No, 40] == '2')
                                        {
                                            if (IS_ON_FLAG == 0)
                                            {
                                                IS_check_OK();
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    if (PRG_COM[Program_No, 40] == '1')
                                    {
                                        if (IS_ON_FLAG == 1)
                                        {
                                            IS_check_NO();
                                        }
                                    }
                                    else if (PRG_COM[Program_No, 40] == '2')
                                    {
                                        if (IS_ON_FLAG == 0)
                                        {
                                            IS_check_OK();
                                        }
                                    }
                                }
                            }
                            else if ((Ser_Plus_Minus1 == Ser_Plus_Minus_Result) && (Ser_Plus_Minus_Result == Ser_Plus_Minus2))
                            {
                                // Flag 1 path: ordinary direction with both ends inclusive.
                                if (Ser_Plus_Minus1 == 1)
                                {
                                    if (Min < Result)
                                    {
                                        if (Result < Max)
                                        {
                                            if (PRG_COM[Program_No, 40] == '1')
                                            {
                                                if (IS_ON_FLAG == 0)
                                                {
                                                    IS_check_OK();
                                                }
                                            }
                                            else if (PRG_COM[Program_No, 40] == '2')
                                            {
                                                if (IS_ON_FLAG == 1)
                                                {
                                                    IS_check_NO();
                                                }
                                            }
                                        }
                                        else if (Result == Max)
                                        {
                                            // Result3 <= Max3.
                                            if (Result3 <= Max3)
                                            {
                                                if (PRG_COM[Program_No, 40] == '1')
                                                {
                                                    if (IS_ON_FLAG == 0)
                                                    {
                                                        IS_check_OK();
                                                    }
                                                }
                                                else if (PRG_COM[Program_No, 40] == '2')
                                                {
                                                    if (IS_ON_FLAG == 1)
                                                    {
                                                        IS_check_NO();
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                if (PRG_COM[Program_No, 40] == '1')
                                                {
                                                    if (IS_ON_FLAG == 1)
                                                    {
                                                        IS_check_NO();
                                                    }
                                                }
                                                else if (PRG_COM[Program_No, 40] == '2')
                                                {
                                                    if (IS_ON_FLAG == 0)
                                                    {
                                                        IS_check_OK();
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            if (PRG_COM[Program_No, 40] == '1')
                                            {
                                                if (IS_ON_FLAG == 1)
                                                {
                                                    IS_check_NO();
                                                }
                                            }
                                            else if (PRG_COM[Program_No, 40] == '2')
                                            {
                                                if (IS_ON_FLAG == 0)
                                                {
                                                    IS_check_OK();
                                                }
                                            }
                                        }
                                    }
                                    else if (Min == Result)
                                    {
                                        // Min3 <= Result3.
                                        if (Min3 <= Result3)
                                        {
                                            if (Result < Max)
                                            {
                                                if (PRG_COM[Program_No, 40] == '1')
                                                {
                                                    if (IS_ON_FLAG == 0)
                                                    {
                                                        IS_check_OK();
                                                    }
                                                }
                                                else if (PRG_COM[Program_No, 40] == '2')
                                                {
                                                    if (IS_ON_FLAG == 1)
                                                    {
                                                        IS_check_NO();
                                                    }
                                                }
                                            }
                                            else if (Result == Max)
                                            {
                                                // A tie with both bounds needs Min3 <= Result3 <=
                                                // Max3. For example, Min 5 with Min3 2, Result 5
                                                // with Result3 2, and Max 5 with Max3 2 lie inside.
                                                if (Result3 <= Max3)
                                                {
                                                    if (PRG_COM[Program_No, 40] == '1')
                                                    {
                                                        if (IS_ON_FLAG == 0)
                                                        {
                                                            IS_check_OK();
                                                        }
                                                    }
                                                    else if (PRG_COM[Program_No, 40] == '2')
                                                    {
                                                        if (IS_ON_FLAG == 1)
                                                        {
                                                            IS_check_NO();
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    if (PRG_COM[Program_No, 40] == '1')
                                                    {
                                                        if (IS_ON_FLAG == 1)
                                                        {
                                                            IS_check_NO();
                                                        }
                                                    }
                                                    else if (PRG_COM[Program_No, 40] == '2')
                                                    {
                                                        if (IS_ON_FLAG == 0)
                                                        {
                                                            IS_check_OK();
                                                        }
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                if (PRG_COM[Program_No, 40] == '1')
                                                {
                                                    if (IS_ON_FLAG == 1)
                                                    {
                                                        IS_check_NO();
                                                    }
                                                }
                                                else if (PRG_COM[Program_No, 40] == '2')
                                                {
                                                    if (IS_ON_FLAG == 0)
                                                    {
                                                        IS_check_OK();
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            if (PRG_COM[Program_No, 40] == '1')
                                            {
                                                if (IS_ON_FLAG == 1)
                                                {
                                                    IS_check_NO();
                                                }
                                            }
                                            else if (PRG_COM[Program_No, 40] == '2')
                                            {
                                                if (IS_ON_FLAG == 0)
                                                {
                                                    IS_check_OK();
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Result's first part below Min misses.
                                        if (PRG_COM[Program_No, 40] == '1')
                                        {
                                            if (IS_ON_FLAG == 1)
                                            {
                                                IS_check_NO();
                                            }
                                        }
                                        else if (PRG_COM[Program_No, 40] == '2')
                                        {
                                            if (IS_ON_FLAG == 0)
                                            {
                                                IS_check_OK();
                                            }
                                        }
                                    }
                                }
                                else if (Ser_Plus_Minus1 == 2)
                                {
                                    // Flag 2 path: every comparison is reversed and both ends are
                                    // inclusive.
                                    if (Min > Result)
                                    {
                                        if (Result > Max)
                                        {
                                            if (PRG_COM[Program_No, 40] == '1')
                                            {
                                                if (IS_ON_FLAG == 0)
                                                {
                                                    IS_check_OK();
                                                }
                                            }
                                            else if (PRG_COM[Program_No, 40] == '2')
                                            {
                                                if (IS_ON_FLAG == 1)
                                                {
                                                    IS_check_NO();
                                                }
                                            }
                                        }
                                        else if (Result == Max)
                                        {
                                            // Result3 >= Max3.
                                            if (Result3 >= Max3)
                                            {
                                                if (PRG_COM[Program_No, 40] == '1')
                                                {
                                                    if (IS_ON_FLAG == 0)
                                                    {
                                                        IS_check_OK();
                                                    }
                                                }
                                                else if (PRG_COM[Program_No, 40] == '2')
                                                {
                                                    if (IS_ON_FLAG == 1)
                                                    {
                                                        IS_check_NO();
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                if (PRG_COM[Program_No, 40] == '1')
                                                {
                                                    if (IS_ON_FLAG == 1)
                                                    {
                                                        IS_check_NO();
                                                    }
                                                }
                                                else if (PRG_COM[Program_No, 40] == '2')
                                                {
                                                    if (IS_ON_FLAG == 0)
                                                    {
                                                        IS_check_OK();
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            if (PRG_COM[Program_No, 40] == '1')
                                            {
                                                if (IS_ON_FLAG == 1)
                                                {
                                                    IS_check_NO();
                                                }
                                            }
                                            else if (PRG_COM[Program_No, 40] == '2')
                                            {
                                                if (IS_ON_FLAG == 0)
                                                {
                                                    IS_check_OK();
                                                }
                                            }
                                        }
                                    }
                                    else if (Min == Result)
                                    {
                                        // Min3 >= Result3.
                                        if (Min3 >= Result3)
                                        {
                                            if (Result > Max)
                                            {
                                                if (PRG_COM[Program_No, 40] == '1')
                                                {
                                                    if (IS_ON_FLAG == 0)
                                                    {
                                                        IS_check_OK();
                                                    }
                                                }
                                                else if (PRG_COM[Program_No, 40] == '2')
                                                {
                                                    if (IS_ON_FLAG == 1)
                                                    {
                                                        IS_check_NO();
                                                    }
                                                }
                                            }
                                            else if (Result == Max)
                                            {
                                                // A tie with both bounds needs Min3 >= Result3 >=
                                                // Max3.
                                                if (Result3 >= Max3)
                                                {
                                                    if (PRG_COM[Program_No, 40] == '1')
                                                    {
                                                        if (IS_ON_FLAG == 0)
                                                        {
                                                            IS_check_OK();
                                                        }
                                                    }
                                                    else if (PRG_COM[Program_No, 40] == '2')
                                                    {
                                                        if (IS_ON_FLAG == 1)
                                                        {
                                                            IS_check_NO();
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    if (PRG_COM[Program_No, 40] == '1')
                                                    {
                                                        if (IS_ON_FLAG == 1)
                                                        {
                                                            IS_check_NO();
                                                        }
                                                    }
                                                    else if (PRG_COM[Program_No, 40] == '2')
                                                    {
                                                        if (IS_ON_FLAG == 0)
                                                        {
                                                            IS_check_OK();
                                                        }
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                if (PRG_COM[Program_No, 40] == '1')
                                                {
                                                    if (IS_ON_FLAG == 1)
                                                    {
                                                        IS_check_NO();
                                                    }
                                                }
                                                else if (PRG_COM[Program_No, 40] == '2')
                                                {
                                                    if (IS_ON_FLAG == 0)
                                                    {
                                                        IS_check_OK();
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            if (PRG_COM[Program_No, 40] == '1')
                                            {
                                                if (IS_ON_FLAG == 1)
                                                {
                                                    IS_check_NO();
                                                }
                                            }
                                            else if (PRG_COM[Program_No, 40] == '2')
                                            {
                                                if (IS_ON_FLAG == 0)
                                                {
                                                    IS_check_OK();
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Min's first part below Result's misses.
                                        if (PRG_COM[Program_No, 40] == '1')
                                        {
                                            if (IS_ON_FLAG == 1)
                                            {
                                                IS_check_NO();
                                            }
                                        }
                                        else if (PRG_COM[Program_No, 40] == '2')
                                        {
                                            if (IS_ON_FLAG == 0)
                                            {
                                                IS_check_OK();
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // This break ends case 3.
                    break;
                // Case 6 tests inequality and, like case 1, reads neither IS_No2, Max nor Max3.
                case 6://<>で2桁・2補数
                    if ((CNV_HEX(PRG_COM[Program_No, 1]) == 8) || (CNV_HEX(PRG_COM[Program_No, 1]) == 9))
                    {
                        // Min 4 against Result 5 passes, and Min 4 against Result 4 fails.
                        if (Min != Result)
                        {
                            if (IS_ON_FLAG == 0)
                            {
                                IS_check_OK();
                            }
                        }
                        else
                        {
                            if (IS_ON_FLAG == 1)
                            {
                                IS_check_NO();
                            }
                        }
                    }
                    else if (CNV_HEX(PRG_COM[Program_No, 1]) == 10)
                    {
                        // Differing sign flags make the values unequal without reading magnitudes.
                        if (Ser_Plus_Minus1 != Ser_Plus_Minus_Result)
                        {
                            if (IS_ON_FLAG == 0)
                            {
                                IS_check_OK();
                            }
                        }
                        else if ((Min != Result) || (Min3 != Result3))
                        {
                            // With matching flags, either part differing is enough. For example,
                            // Min 3 with Min3 1 against Result 3 with Result3 2 passes.
                            if (IS_ON_FLAG == 0)
                            {
                                IS_check_OK();
                            }
                        }
                        else
                        {
                            // Only matching flags and both parts equal fail.
                            if (IS_ON_FLAG == 1)
                            {
                                IS_check_NO();
                            }
                        }
                    }
                    // This break ends case 6.
                    break;
                // Case 4 tests Min > Result, so Result must lie strictly below Min. It ignores
                // IS_No2, Max and Max3.
                case 4:
                    if ((CNV_HEX(PRG_COM[Program_No, 1]) == 8) || (CNV_HEX(PRG_COM[Program_No, 1]) == 9))
                    {
                        // Min 10 with Result 9 passes, and Result 10 fails.
                        if (Min > Result)
                        {
                            if (IS_ON_FLAG == 0)
                            {
                                IS_check_OK();
                            }
                        }
                        else
                        {
                            if (IS_ON_FLAG == 1)
                            {
                                IS_check_NO();
                            }
                        }
                    }
                    else if (CNV_HEX(PRG_COM[Program_No, 1]) == 10)
                    {
                        // Min flagged 1 against Result flagged 2 passes at once. Flag values other
                        // than 1 and 2 make no call.
                        if ((Ser_Plus_Minus1 == 1) && (Ser_Plus_Minus_Result == 2))
                        {
                            if (IS_ON_FLAG == 0)
                            {
                                IS_check_OK();
                            }
                        }
                        else if ((Ser_Plus_Minus1 == 2) && (Ser_Plus_Minus_Result == 1))
                        {
                            // Min flagged 2 against Result flagged 1 fails at once.
                            if (IS_ON_FLAG == 1)
                            {
                                IS_check_NO();
                            }
                        }
                        else if ((Ser_Plus_Minus1 == 2) && (Ser_Plus_Minus_Result == 2))
                        {
                            // Both flagged 2: reversed, so Min 3 against Result 7 passes because
                            // the larger first part ranks lower.
                            if (Min < Result)//通常通り
                            {
                                if (IS_ON_FLAG == 0)
                                {
                                    IS_check_OK();
                                }
                            }
                            else if (Min == Result)//2補数反転
                            {
                                // On a tie, Min3 < Result3 passes, and equal second parts fail.
                                if (Min3 < Result3)
                                {
                                    if (IS_ON_FLAG == 0)
                                    {
                                        IS_check_OK();
                                    }
                                }
                                else
                                {
                                    if (IS_ON_FLAG == 1)
                                    {
                                        IS_check_NO();
                                    }
                                }
                            }
                            else
                            {
                                // Min's first part above Result's ranks Min below Result, so it
                                // fails.
                                if (IS_ON_FLAG == 1)
                                {
                                    IS_check_NO();
                                }
                            }
                        }
                        else if ((Ser_Plus_Minus1 == 1) && (Ser_Plus_Minus_Result == 1))
                        {
                            // Both flagged 1: ordinary direction.
                            if (Min > Result)
                            {
                                if (IS_ON_FLAG == 0)
                                {
                                    IS_check_OK();
                                }
                            }
                            else if (Min == Result)
                            {
                                // On a tie, Min3 > Result3 passes.
                                if (Min3 > Result3)
                                {
                                    if (IS_ON_FLAG == 0)
                                    {
                                        IS_check_OK();
                                    }
                                }
                                else
                                {
                                    if (IS_ON_FLAG == 1)
                                    {
                                        IS_check_NO();
                                    }
                                }
                            }
                            else
                            {
                                // Result's first part above Min's fails.
                                if (IS_ON_FLAG == 1)
                                {
                                    IS_check_NO();
                                }
                            }
                        }
                    }
                    // This break ends case 4.
                    break;
                // Case 5 tests Min >= Result; it ignores IS_No2, Max and Max3.
                case 5:
                    if ((CNV_HEX(PRG_COM[Program_No, 1]) == 8) || (CNV_HEX(PRG_COM[Program_No, 1]) == 9))
                    {
                        // Min 10 with Result 10 passes, and Result 11 fails.
                        if (Min >= Result)
                        {
                            if (IS_ON_FLAG == 0)
                            {
                                IS_check_OK();
                            }
                        }
                        else
                        {
                            if (IS_ON_FLAG == 1)
                            {
                                IS_check_NO();
                            }
                        }
                    }
                    else if (CNV_HEX(PRG_COM[Program_No, 1]) == 10)
                    {
                        // Min flagged 1 against Result flagged 2 passes at once.
                        if ((Ser_Plus_Minus1 == 1) && (Ser_Plus_Minus_Result == 2))
                        {
                            if (IS_ON_FLAG == 0)
                            {
                                IS_check_OK();
                            }
                        }
                        else if ((Ser_Plus_Minus1 == 2) && (Ser_Plus_Minus_Result == 1))
                        {
                            // Min flagged 2 against Result flagged 1 fails at once.
                            if (IS_ON_FLAG == 1)
                            {
                                IS_check_NO();
                            }
                        }
                        else if ((Ser_Plus_Minus1 == 2) && (Ser_Plus_Minus_Result == 2))
                        {
                            // Both flagged 2: reversed comparison.
                            if (Min < Result)
                            {
                                if (IS_ON_FLAG == 0)
                                {
                                    IS_check_OK();
                                }
                            }
                            else if (Min == Result)
                            {
                                // An inclusive tie: Min3 <= Result3 passes, for example 8 against
                                // 8.
                                if (Min3 <= Result3)
                                {
                                    if (IS_ON_FLAG == 0)
                                    {
                                        IS_check_OK();
                                    }
                                }
                                else
                                {
                                    if (IS_ON_FLAG == 1)
                                    {
                                        IS_check_NO();
                                    }
                                }
                            }
                            else
                            {
                                // Min's first part above Result's fails.
                                if (IS_ON_FLAG == 1)
                                {
                                    IS_check_NO();
                                }
                            }
                        }
                        else if ((Ser_Plus_Minus1 == 1) && (Ser_Plus_Minus_Result == 1))
                        {
                            // Both flagged 1: ordinary direction.
                            if (Min > Result)
                            {
                                if (IS_ON_FLAG == 0)
                                {
                                    IS_check_OK();
                                }
                            }
                            else if (Min == Result)
                            {
                                // An inclusive tie: Min3 >= Result3 passes.
                                if (Min3 >= Result3)
                                {
                                    if (IS_ON_FLAG == 0)
                                    {
                                        IS_check_OK();
                                    }
                                }
                                else
                                {
                                    if (IS_ON_FLAG == 1)
                                    {
                                        IS_check_NO();
                                    }
                                }
                            }
                            else
                            {
                                // Result's first part above Min's fails.
                                if (IS_ON_FLAG == 1)
                                {
                                    IS_check_NO();
                                }
                            }
                        }
                    }
                    // This break ends case 5. There is no default case, so an unrecognised IS_No1
                    // leaves the method without a call.
                    break;
            }
        }
    }
}
