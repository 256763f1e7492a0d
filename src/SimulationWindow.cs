/*
 * Evaluates each enabled row of Free_Com as a boolean expression over input, output, relay, Ether
 * and TP bits and the run flags, and sets that row's OUT_table bits in Free_OUT when the
 * expression holds. free_input drives the work: it finds the row's terminating 35 cell and counts
 * its items. Rows without brackets are walked item by item with free_judg. Rows with 88…89
 * brackets first have each bracket reduced to a bit in XY_cons with free_judg2 or free_judg3, and
 * then the whole row is evaluated with free_judg4. The helpers share class fields rather than
 * parameters: free_data is the common read cursor that each helper advances, and Cond_F, AND_F,
 * OR_F, Y_F, Bra_end, brackets and the counters Cond_C1/Cond_C2 carry the current result and
 * connector mode from one call to the next. to_Free_OUT is rebuilt from zero on every call and
 * copied to Free_OUT only at the end.
 */
using System.Windows;

namespace WelvaVia
{
    public partial class SimulationWindow : Window
    {
        /// <summary>
        /// Rebuilds the whole free-memory output word on each call. A condition item is eight
        /// cells: two command nibbles, four number nibbles, a set/reset cell (86 or 87) and a
        /// connector cell (84 AND, 85 OR, 35 end of row). Cells of value 90 are skipped wherever
        /// the cursor meets them.
        /// </summary>
        private void free_input()
        {
            int XY_No3;
            int XY_No4;
            // Both tables are indexed by bracket number minus one. free_ji holds the first cell
            // inside a bracket, three past its 88 (the 88 plus two number cells), and free_ji_end
            // holds the index of the closing 89. With 30 slots, bracket numbers must lie in 1..30.
            int[] free_ji = new int[30];
            int[] free_ji_end = new int[30];
            int ssi;
            int ORX_data;
            int ORY_data;
            XY_No3 = 0;
            XY_No4 = 0;
            ORX_data = 0;
            ORY_data = 0;
            /* フリーメモリ演算 */
            to_Free_OUT = 0;
            // One pass per row of Free_Com. Rows are independent except for what they write into
            // the shared accumulator to_Free_OUT.
            for (free_No = 0; free_No < Common.Free_NUM; free_No++)
            {
                // Cond_C1 becomes the row's item count and Cond_C2 the number of items evaluated
                // so far; free_judg compares the two. Both must start at zero for every row.
                Cond_C1 = 0; Cond_C2 = 0; free_NG = 0;
                XY_No3 = 0;
                AND_NG = 0;
                // Bracket results are cleared per row, so a bracket that is never evaluated reads
                // as false and no result from the previous row carries over.
                for (ssi = 0; ssi < 30; ssi++) { XY_cons[ssi] = 0; }
                // A disabled row is skipped entirely. Because to_Free_OUT started at 0, its bits
                // stay clear unless another row sets the same bits.
                if (Free_ENA[free_No] == 1)
                {
                    free_NG = 0;
                    XY_No4 = 0;
                    /* 比較演算 */
                    to_Free_OUT = to_Free_OUT & ~OUT_table[free_No];
                    // Scans to the first 35 cell and notes whether any 88 (bracket opening) occurs
                    // before it. Data_length becomes the index of that 35. For example, "X1 AND
                    // X2" is two eight-cell items whose second connector is the 35, so Data_length
                    // is 15.
                    for (free_data = 0; Free_Com[free_No, free_data] != 35; free_data++)
                    {
                        if (Free_Com[free_No, free_data] == 88) { XY_No3 = 1; }
                    }
                    Data_length = free_data;
                    // Counts set/reset cells, one per condition item, including the cell at
                    // Data_length itself. For the two-item example above, Cond_C1 is 2.
                    for (free_data = 0; free_data < (Data_length + 1); free_data++)
                    {
                        if ((Free_Com[free_No, free_data] == 86) || (Free_Com[free_No, free_data] == 87))
                        { Cond_C1++; }
                    }
                    // The cursor restarts at cell 0. On the path without brackets, free_judg is
                    // called repeatedly from here until the cursor reaches Data_length.
                    free_data = 0;
                    /* (       ブランケット演算       ) */
                    if (XY_No3 == 1)
                    {
                        // Prescan that records every bracket's bounds by number. Example: an 88 at
                        // index 0 followed by number cells 0 and 1 is bracket 1, so free_ji[0] =
                        // 3. A matching 89 at index 20 with number cells 0 and 1 gives
                        // free_ji_end[0] = 20.
                        for (free_data = 0; free_data < Data_length; free_data++)
                        {
                            if (Free_Com[free_No, free_data] == 88)
                            {
                                // XY_No4 counts opening cells, and the loop below evaluates that
                                // many brackets by slot. Bracket numbers are therefore expected to
                                // run contiguously from 1.
                                XY_No4++;
                                { free_ji[(Free_Com[free_No, free_data + 1] << 4 & 0xF0) + (Free_Com[free_No, free_data + 2] & 0xF) - 1] = (free_data + 3); }
                            }
                            if (Free_Com[free_No, free_data] == 89)
                            {
                                { free_ji_end[(Free_Com[free_No, free_data + 1] << 4 & 0xF0) + (Free_Com[free_No, free_data + 2] & 0xF) - 1] = (free_data); }
                            }
                        }
                        // Brackets are reduced in ascending number order, each writing
                        // XY_cons[XY_No]. A nested bracket's result is only available to its
                        // enclosing bracket if the nested one has the lower number.
                        for (XY_No = 0; XY_No < XY_No4; XY_No++)
                        {
                            // Free2 is the index of this bracket's closing 89, which bounds every
                            // walk below. free_judg3 jumps the cursor straight to it when an OR
                            // succeeds.
                            free_data = free_ji[XY_No]; Free2 = free_ji_end[XY_No];
                            X_F = 0; ssi = 0;
                            // Collects the numbers of the brackets opened inside this one into
                            // XY_F_No, with X_F as their count. After an 88, ssi blocks further
                            // 88s from being recorded until an 89 is seen.
                            while (free_data < Free2)
                            {
                                if (Free_Com[free_No, free_data] == 88)
                                {
                                    if (ssi == 0)
                                    {
                                        XY_F_No[X_F] = Free_Com[free_No, free_data + 1] << 4;
                                        XY_F_No[X_F] = XY_F_No[X_F] + (Free_Com[free_No, free_data + 2] & 0xF);
                                        X_F++; ssi = 1;
                                    }
                                }
                                if (Free_Com[free_No, free_data] == 89) { ssi = 0; }
                                free_data++;
                            }
                            // Rewinds the cursor to the bracket's first inner cell after the
                            // prescan moved it to Free2.
                            free_data = free_ji[XY_No];
                            // A bracket with no nested brackets is evaluated item by item with
                            // free_judg2. Y_F stops the loop; it is set by an item whose connector
                            // is 89 (the last one), by a true OR item, or by a false AND item.
                            if (X_F == 0)
                            {
                                /* 空演算はスキップ */
                                OR_F = 0; AND_F = 0; Y_F = 0;
                                while (Y_F == 0) { free_judg2(Free2); }
                                // Connector flags are cleared so the next bracket does not start
                                // with this bracket's AND/OR mode.
                                OR_F = 0; AND_F = 0;
                            }
                            /* 比較演算 */
                            else if (X_F > 0)
                            {
                                // AND_NG is cleared at the start of each bracket with nested
                                // brackets; free_judg3 sets it after a failed AND item.
                                AND_NG = 0;
                                while (free_data < Free2)
                                {
                                    // A 90 cell is passed over by the increment at the end of the
                                    // loop body.
                                    if (Free_Com[free_No, free_data] != 90)
                                    {
                                        /* 多重ブランケット処理 */
                                        if (Free_Com[free_No, free_data] == 88)
                                        {
                                            {
                                                // The inner bracket's number follows its own 88.
                                                XY_No2 = Free_Com[free_No, free_data + 1] << 4 & 0xF0;
                                                XY_No2 = XY_No2 + (Free_Com[free_No, free_data + 2] & 0xF);
                                                // free_ji is three past the inner 88, so subtracting
                                                // 4 gives the cell just before that 88. Example: an
                                                // inner 88 at 20 gives free_ji 23 and ORX_data 19.
                                                // Filler 90 cells are then stepped back over until
                                                // the real connector is found.
                                                ORX_data = free_ji[XY_No2 - 1] - 4;
                                                ORY_data = free_ji_end[XY_No2 - 1];
                                                // An 88 at cell 0 has nothing before it, so 0 is
                                                // used to mean no connector.
                                                if (free_data != 0) { AND_ORX = Free_Com[free_No, ORX_data]; }
                                                else if (free_data == 0) { AND_ORX = 0; }
                                                while (AND_ORX == 90) { ORX_data = ORX_data - 1; AND_ORX = Free_Com[free_No, ORX_data]; }
                                            }
                                            // Skips the nested bracket without re-reading its
                                            // items, because its result is taken from XY_cons. The
                                            // cursor lands on the second number cell of the nested
                                            // 89, and the loop's increment then moves it to the
                                            // following cell.
                                            free_data = free_ji_end[XY_No2 - 1] + 2;
                                            // Reads the cell after the nested 89 and its two
                                            // number cells. It holds the connector after the
                                            // bracket, a 35 if the row ends there, or another 89
                                            // if the enclosing bracket closes immediately.
                                            AND_ORY = (Free_Com[free_No, ORY_data + 3]);
                                            // The connectors before and after the bracket set the
                                            // AND/OR mode, and whether this is the last item
                                            // (Bra_end). An AND_ORX of 0 means there is no
                                            // connector before the bracket. A value below 0x10 is
                                            // a number cell of the enclosing bracket's opening.
                                            if ((AND_ORX == 84) && (AND_ORY == 84)) { OR_F = 0; AND_F = 1; Bra_end = 0; }
                                            else if ((AND_ORX == 85) && (AND_ORY == 85)) { AND_F = 0; OR_F = 1; AND_NG = 0; Bra_end = 0; }
                                            else if ((AND_ORX == 84) && (AND_ORY == 35)) { OR_F = 0; AND_F = 1; Bra_end = 1; }
                                            else if ((AND_ORX == 85) && (AND_ORY == 35)) { AND_F = 0; OR_F = 1; AND_NG = 0; Bra_end = 1; }
                                            // When the enclosing bracket closes right after the
                                            // nested one, the cell after that 89 and its number
                                            // cells is checked for 35 to decide Bra_end. Example:
                                            // a nested 89 at 30 puts free_data at 32, so cell 36
                                            // is checked.
                                            if ((AND_ORX == 84) && (AND_ORY == 89))
                                            {
                                                if (Free_Com[free_No, free_data + 4] == 35)
                                                { OR_F = 0; AND_F = 1; Bra_end = 1; }
                                                else { OR_F = 0; AND_F = 1; Bra_end = 0; }
                                            }
                                            else if ((AND_ORX == 85) && (AND_ORY == 89))
                                            {
                                                if (Free_Com[free_No, free_data + 4] == 35)
                                                { AND_F = 0; OR_F = 1; AND_NG = 0; Bra_end = 1; }
                                                else { AND_F = 0; OR_F = 1; AND_NG = 0; Bra_end = 0; }
                                            }
                                            else if ((AND_ORX == 0) && (AND_ORY == 35)) { Bra_end = 1; }
                                            else if ((AND_ORX == 0) && (AND_ORY == 84)) { OR_F = 0; AND_F = 1; Bra_end = 0; }
                                            else if ((AND_ORX == 0) && (AND_ORY == 85)) { AND_F = 0; OR_F = 1; AND_NG = 0; Bra_end = 0; }
                                            else if ((AND_ORX < 0x10) && (AND_ORY == 84)) { OR_F = 0; AND_F = 1; Bra_end = 0; }
                                            else if ((AND_ORX < 0x10) && (AND_ORY == 85)) { AND_F = 0; OR_F = 1; AND_NG = 0; Bra_end = 0; }
                                            // brackets = 2 tells free_judg3 to combine the nested
                                            // brackets' XY_cons bits instead of decoding a
                                            // condition item.
                                            brackets = 2;
                                            free_judg3();
                                        }
                                        else if (Free_Com[free_No, free_data] == 84) { OR_F = 0; AND_F = 1; }
                                        else if (Free_Com[free_No, free_data] == 85) { AND_F = 0; OR_F = 1; AND_NG = 0; }
                                        else if (Free_Com[free_No, free_data] == 35)
                                        {
                                            // At a 35 cell, a true result sets the row's bit when
                                            // Bra_end is set or OR mode is active. A false result
                                            // under AND mode moves the cursor to Data_length.
                                            if (Cond_F == 1)
                                            {
                                                if (Bra_end == 1) { to_Free_OUT = to_Free_OUT | OUT_table[free_No]; }
                                                if (OR_F == 1) { to_Free_OUT = to_Free_OUT | OUT_table[free_No]; free_data = Data_length; }
                                            }
                                            else
                                            {
                                                to_Free_OUT = to_Free_OUT | 0x00000000;
                                                if (AND_F == 1) { free_data = Data_length; }
                                            }
                                        }
                                        else
                                        {
                                            // A plain condition item: Bra_end marks it as the
                                            // row's last item when its connector cell is 35.
                                            // free_judg3 advances the cursor seven cells, and the
                                            // loop's increment completes the eight-cell item.
                                            if (Free_Com[free_No, free_data + 7] == 35) { Bra_end = 1; }
                                            else { Bra_end = 0; }
                                            brackets = 1;
                                            free_judg3();
                                        }
                                    }
                                    free_data++;
                                }
                            }
                        }
                        // Second pass over the whole row using the bracket results. Connector
                        // flags and the cursor start fresh, and each bracket and item is handed to
                        // free_judg4.
                        OR_F = 0; AND_F = 0;
                        free_data = 0;
                        while (free_data < Data_length)
                        {
                            if (Free_Com[free_No, free_data] != 90)
                            {
                                if (Free_Com[free_No, free_data] == 88)
                                {
                                    XY_No2 = Free_Com[free_No, free_data + 1] << 4 & 0xF0;
                                    XY_No2 = XY_No2 + (Free_Com[free_No, free_data + 2] & 0xF);
                                    // Only the cell directly before the 88 is taken here, so a 90
                                    // filler before a bracket yields AND_ORX 90. That value is
                                    // handled only for the case where the bracket ends the row.
                                    if (free_data != 0) { AND_ORX = Free_Com[free_No, free_data - 1]; }
                                    else if (free_data == 0) { AND_ORX = 0; }
                                    // Jumps to the second number cell of this bracket's 89;
                                    // AND_ORY is then the cell right after it, the connector
                                    // following the bracket.
                                    free_data = free_ji_end[XY_No2 - 1] + 2;
                                    AND_ORY = (Free_Com[free_No, free_data + 1]);
                                    if ((AND_ORX == 84) && (AND_ORY == 84)) { OR_F = 0; AND_F = 1; Bra_end = 0; }
                                    else if ((AND_ORX == 85) && (AND_ORY == 85)) { AND_F = 0; OR_F = 1; AND_NG = 0; Bra_end = 0; }
                                    else if ((AND_ORX == 84) && (AND_ORY == 35)) { OR_F = 0; AND_F = 1; Bra_end = 1; }
                                    else if ((AND_ORX == 85) && (AND_ORY == 35)) { AND_F = 0; OR_F = 1; AND_NG = 0; Bra_end = 1; }
                                    else if ((AND_ORX == 0) && (AND_ORY == 35)) { Bra_end = 1; }
                                    else if ((AND_ORX == 90) && (AND_ORY == 35)) { Bra_end = 1; }
                                    else if ((AND_ORX == 0) && (AND_ORY == 84)) { OR_F = 0; AND_F = 1; Bra_end = 0; }
                                    else if ((AND_ORX == 0) && (AND_ORY == 85)) { AND_F = 0; OR_F = 1; AND_NG = 0; Bra_end = 0; }
                                    // brackets = 2 marks a bracket for free_judg4, and brackets =
                                    // 1 below marks a plain item, as for free_judg3.
                                    brackets = 2;
                                    free_judg4();
                                }
                                else if (Free_Com[free_No, free_data] == 84) { OR_F = 0; AND_F = 1; }
                                else if (Free_Com[free_No, free_data] == 85) { AND_F = 0; OR_F = 1; AND_NG = 0; }
                                else if (Free_Com[free_No, free_data] == 35)
                                {
                                    if (Cond_F == 1)
                                    {
                                        if (Bra_end == 1) { to_Free_OUT = to_Free_OUT | OUT_table[free_No]; }
                                        if (OR_F == 1) { to_Free_OUT = to_Free_OUT | OUT_table[free_No]; free_data = Data_length; }
                                    }
                                    else
                                    {
                                        to_Free_OUT = to_Free_OUT | 0x00000000;
                                        if (AND_F == 1) { free_data = Data_length; }
                                    }
                                }
                                else
                                {
                                    if (Free_Com[free_No, free_data + 7] == 35) { Bra_end = 1; }
                                    else { Bra_end = 0; }
                                    brackets = 1;
                                    // The decrement cancels the loop's increment, so the cursor
                                    // stays exactly where free_judg4 left it.
                                    free_judg4(); free_data--;
                                }
                            }
                            free_data++;
                        }
                    }
                    else
                    {
                        /* 空演算はスキップ */
                        while (free_data < Data_length) { free_judg(Data_length); }
                    }
                }
            }
            // Published once, after every row is evaluated, so readers of Free_OUT never see a
            // partly built word.
            Free_OUT = to_Free_OUT;
        }
        /// <summary>
        /// Evaluates the condition item at free_data for a row without brackets and applies its
        /// connector. A true item sets the row's bit once Cond_C2 reaches Cond_C1, meaning the last
        /// item was reached without an AND failing; Cond_C2 is then set to 0x30 so the match cannot
        /// repeat. A true item followed by OR sets the bit and jumps to LENGTH. Trace for "X1 OR
        /// X2" with X1 false and X2 true: item 1 does nothing, and item 2 gives Cond_C2 = 2 =
        /// Cond_C1, so the bit is set.
        /// </summary>
        private void free_judg(int LENGTH)
        {
            // Cleared on each call, so only the current item's own connector decides AND or OR.
            OR_F = 0;
            AND_F = 0;
            // A 90 filler advances one cell. The output step below still runs with the previous
            // Cond_F, but with AND_F and OR_F cleared only the count match can act.
            if (Free_Com[free_No, free_data] == 90){ free_data++;}
            else
            {
                Cond_F = 0;
                // Counts evaluated items, for comparison with Cond_C1.
                Cond_C2++;
                // Command is built from two nibble cells, and Command_No from four cells read as
                // hex digits. Example: cells 0,3,0,0,4,6 give Command 3 and Command_No 0x46 = 70.
                Command = Free_Com[free_No, free_data] << 4;
                Command = Command + (Free_Com[free_No, free_data + 1] & 0xF);
                Command_No = Free_Com[free_No, free_data + 2] << 12;
                Command_No = Command_No + (Free_Com[free_No, free_data + 3] << 8);
                Command_No = Command_No + (Free_Com[free_No, free_data + 4] << 4);
                Command_No = Command_No + (Free_Com[free_No, free_data + 5] & 0xF);
                // A connector of 35 sets neither flag, which leaves the last item's result to the
                // count match alone.
                if (Free_Com[free_No, free_data + 7] == 84) { AND_F = 1; }
                else if (Free_Com[free_No, free_data + 7] == 85) { OR_F = 1; }
                // 86 tests for a set bit. Any cell other than 86 or 87 leaves Cond_F at 0 and the
                // cursor unmoved.
                if (Free_Com[free_No, free_data + 6] == 86)
                {
                    switch (Command)
                    {
                        /***** X SET條件演算 *****/
                        case 1:
                            // Numbers are 1-based, so number 1 is bit 0.
                            if (((SET_IN >> (Command_No - 1)) & 0x00000001) == 0x1)
                            { Cond_F = 1; }
                            break;
                        /***** Y SET條件演算 *****/
                        case 2:
                            if (((SET_OUTPUT >> (Command_No - 1)) & 0x00000001) == 0x1)
                            { Cond_F = 1; }
                            break;
                        /***** R條件演算 *****/
                        case 3:
                            // Relay numbers span four words of 64: 1–64 use word 0, 65–128 word 1
                            // at bit n−65, and so on up to 256. Example: 70 reads Relay_OUT[1] bit
                            // 5. A number above 256 matches no range and the item is false.
                            if (Command_No < 65)
                            {
                                if (((Relay_OUT[0] >> (Command_No - 1)) & 0x00000001) == 0x1)
                                { Cond_F = 1; }
                            }
                            if ((Command_No < 129) && (64 < Command_No))
                            {
                                if (((Relay_OUT[1] >> (Command_No - 65)) & 0x00000001) == 0x1)
                                { Cond_F = 1;}
                            }
                            if ((Command_No < 193) && (128 < Command_No))
                            {
                                if (((Relay_OUT[2] >> (Command_No - 129)) & 0x00000001) == 0x1)
                                { Cond_F = 1; }
                            }
                            if ((Command_No < 257) && (192 < Command_No))
                            {
                                if (((Relay_OUT[3] >> (Command_No - 193)) & 0x00000001) == 0x1)
                                { Cond_F = 1; }
                            }
                            break;
                        /***** ETHER條件演算 *****/
                        case 4:
                            if (((Ether_Flag >> (Command_No - 1)) & 0x00000001) == 0x1)
                            { Cond_F = 1; }
                            break;
                        /***** TP_Enable條件演算 *****/
                        case 5:
                            // TP_IN uses the same four-word layout as the relay case.
                            if (Command_No < 65)
                            {
                                if (((TP_IN[0] >> (Command_No - 1)) & 0x00000001) == 0x1)
                                { Cond_F = 1; }
                            }
                            if ((Command_No < 129) && (64 < Command_No))
                            {
                                if (((TP_IN[1] >> (Command_No - 65)) & 0x00000001) == 0x1)
                                { Cond_F = 1;}
                            }
                            if ((Command_No < 193) && (128 < Command_No))
                            {
                                if (((TP_IN[2] >> (Command_No - 129)) & 0x00000001) == 0x1)
                                { Cond_F = 1; }
                            }
                            if ((Command_No < 257) && (192 < Command_No))
                            {
                                if (((TP_IN[3] >> (Command_No - 193)) & 0x00000001) == 0x1)
                                { Cond_F = 1; }
                            }
                            break;
                        /***** RUN條件演算 *****/
                        case 11:
                            // RUN and RUN_INI read a single flag and ignore Command_No.
                            if (RUN_flag == 1)
                            {
                                Cond_F = 1;
                            }
                            break;
                        /***** RUN_INI條件演算 *****/
                        case 12:
                            if (RUN_INI_flag == 1)
                            {
                                Cond_F = 1;
                            }
                            break;
                        // An unknown command leaves Cond_F at 0, so the item counts as false.
                        case 0:
                        default:
                            break;
                    }
                    // Eight cells is one whole item, connector included, so the cursor lands on
                    // the next item.
                    free_data = free_data + 8;
                }
                else if (Free_Com[free_No, free_data + 6] == 87)
                {
                    // 87 mirrors 86 with the test inverted: an item is true when its bit is clear,
                    // or when the run flag is 0.
                    switch (Command)
                    {
                        /***** X RESET條件演算 *****/
                        case 1:
                            if (((SET_IN >> (Command_No - 1)) & 0x00000001) == 0x0)
                            { Cond_F = 1; }
                            break;
                        /***** Y RESET條件演算 *****/
                        case 2:
                            if (((SET_OUTPUT >> (Command_No - 1)) & 0x00000001) == 0x0)
                            { Cond_F = 1; }
                            break;
                        /***** R條件演算 *****/
                        case 3:
                            if (Command_No < 65)
                            {
                                if (((Relay_OUT[0] >> (Command_No - 1)) & 0x00000001) == 0x0)
                                { Cond_F = 1; }
                            }
                            if ((Command_No < 129) && (64 < Command_No))
                            {
                                if (((Relay_OUT[1] >> (Command_No - 65)) & 0x00000001) == 0x0)
                                { Cond_F = 1;}
                            }
                            if ((Command_No < 193) && (128 < Command_No))
                            {
                                if (((Relay_OUT[2] >> (Command_No - 129)) & 0x00000001) == 0x0)
                                { Cond_F = 1; }
                            }
                            if ((Command_No < 257) && (192 < Command_No))
                            {
                                if (((Relay_OUT[3] >> (Command_No - 193)) & 0x00000001) == 0x0)
                                { Cond_F = 1; }
                            }
                            break;
                        /***** ETHER條件演算 *****/
                        case 4:
                            if (((Ether_Flag >> (Command_No - 1)) & 0x00000001) == 0x0)
                            { Cond_F = 1; }
                            break;
                        /***** TP_RESET條件演算 *****/
                        case 5:
                            if (Command_No < 65)
                            {
                                if (((TP_IN[0] >> (Command_No - 1)) & 0x00000001) == 0x0)
                                { Cond_F = 1; }
                            }
                            if ((Command_No < 129) && (64 < Command_No))
                            {
                                if (((TP_IN[1] >> (Command_No - 65)) & 0x00000001) == 0x0)
                                { Cond_F = 1;}
                            }
                            if ((Command_No < 193) && (128 < Command_No))
                            {
                                if (((TP_IN[2] >> (Command_No - 129)) & 0x00000001) == 0x0)
                                { Cond_F = 1; }
                            }
                            if ((Command_No < 257) && (192 < Command_No))
                            {
                                if (((TP_IN[3] >> (Command_No - 193)) & 0x00000001) == 0x0)
                                { Cond_F = 1; }
                            }
                            break;
                        /***** RUN條件演算 *****/
                        case 11:
                            if (RUN_flag == 0)
                            {
                                Cond_F = 1;
                            }
                            break;
                        /***** RUN_INI條件演算 *****/
                        case 12:
                            if (RUN_INI_flag == 0)
                            {
                                Cond_F = 1;
                            }
                            break;
                        case 0:
                        default:
                            break;
                    }
                    free_data = free_data + 8;
                }
            }
            /***** OUT演算 *****/
            if (Cond_F == 1)
            {
                /* AND LD 命令 */
                if (Cond_C1 == Cond_C2) { to_Free_OUT = to_Free_OUT | (OUT_table[free_No]); Cond_C2 = 0x30;}
                /* OR 命令 */
                if (OR_F == 1) { to_Free_OUT = to_Free_OUT | (OUT_table[free_No]); free_data = LENGTH; return; }
            }
            else
            {
                // A false item never clears a bit. Under AND the row is decided false, so the
                // cursor jumps to LENGTH to end the caller's loop and free_NG counts the failure.
                to_Free_OUT = to_Free_OUT | 0x00000000;
                /* AND 命令 */
                if (AND_F == 1){ free_data = LENGTH; free_NG++;}
            }
        }
        /// <summary>
        /// Evaluates one item inside a bracket that has no nested brackets and writes the bracket's
        /// result to XY_cons[XY_No]. On a true item, Y_F (last item) sets the result to 1 and
        /// resets Cond_C2. A true item under OR sets the result to 1, sets Y_F and returns, which
        /// ends the caller's loop.
        /// </summary>
        private void free_judg2(int length)
        {
            if (Free_Com[free_No, free_data] == 90){ free_data++;}
            else
            {
                Cond_F = 0;
                Cond_C2++;
                Command = Free_Com[free_No, free_data] << 4;
                Command = Command + (Free_Com[free_No, free_data + 1] & 0xF);
                Command_No = Free_Com[free_No, free_data + 2] << 12;
                Command_No = Command_No + (Free_Com[free_No, free_data + 3] << 8);
                Command_No = Command_No + (Free_Com[free_No, free_data + 4] << 4);
                Command_No = Command_No + (Free_Com[free_No, free_data + 5] & 0xF);
                // AND_F and OR_F are not cleared here, so flags set by an earlier connector stay
                // in effect for later items of the same bracket. A connector of 89 sets Y_F to
                // mark the bracket's last item.
                if (Free_Com[free_No, free_data + 7] == 84) { AND_F = 1; }
                else if (Free_Com[free_No, free_data + 7] == 85) { OR_F = 1; }
                else if (Free_Com[free_No, free_data + 7] == 89) { Y_F = 1; }
                // Decoding and the bit tests match free_judg, and each test again consumes one
                // eight-cell item.
                if (Free_Com[free_No, free_data + 6] == 86)
                {
                    switch (Command)
                    {
                        /***** X SET條件演算 *****/
                        case 1:
                            if (((SET_IN >> (Command_No - 1)) & 0x00000001) == 0x1)
                            { Cond_F = 1; }
                            break;
                        /***** Y SET條件演算 *****/
                        case 2:
                            if (((SET_OUTPUT >> (Command_No - 1)) & 0x00000001) == 0x1)
                            { Cond_F = 1; }
                            break;
                        /***** R條件演算 *****/
                        case 3:
                            if (Command_No < 65)
                            {
                                if (((Relay_OUT[0] >> (Command_No - 1)) & 0x00000001) == 0x1)
                                { Cond_F = 1; }
                            }
                            if ((Command_No < 129) && (64 < Command_No))
                            {
                                if (((Relay_OUT[1] >> (Command_No - 65)) & 0x00000001) == 0x1)
                                { Cond_F = 1;}
                            }
                            if ((Command_No < 193) && (128 < Command_No))
                            {
                                if (((Relay_OUT[2] >> (Command_No - 129)) & 0x00000001) == 0x1)
                                { Cond_F = 1; }
                            }
                            if ((Command_No < 257) && (192 < Command_No))
                            {
                                if (((Relay_OUT[3] >> (Command_No - 193)) & 0x00000001) == 0x1)
                                { Cond_F = 1; }
                            }
                            break;
                        /***** ETHER條件演算 *****/
                        case 4:
                            if (((Ether_Flag >> (Command_No - 1)) & 0x00000001) == 0x1)
                            { Cond_F = 1; }
                            break;
                        /***** TP_Enable條件演算 *****/
                        case 5:
                            if (Command_No < 65)
                            {
                                if (((TP_IN[0] >> (Command_No - 1)) & 0x00000001) == 0x1)
                                { Cond_F = 1; }
                            }
                            if ((Command_No < 129) && (64 < Command_No))
                            {
                                if (((TP_IN[1] >> (Command_No - 65)) & 0x00000001) == 0x1)
                                { Cond_F = 1;}
                            }
                            if ((Command_No < 193) && (128 < Command_No))
                            {
                                if (((TP_IN[2] >> (Command_No - 129)) & 0x00000001) == 0x1)
                                { Cond_F = 1; }
                            }
                            if ((Command_No < 257) && (192 < Command_No))
                            {
                                if (((TP_IN[3] >> (Command_No - 193)) & 0x00000001) == 0x1)
                                { Cond_F = 1; }
                            }
                            break;
                        /***** RUN條件演算 *****/
                        case 11:
                            if (RUN_flag == 1)
                            {
                                Cond_F = 1;
                            }
                            break;
                        /***** RUN_INI條件演算 *****/
                        case 12:
                            if (RUN_INI_flag == 1)
                            {
                                Cond_F = 1;
                            }
                            break;
                        case 0:
                        default:
                            break;
                    }
                    free_data = free_data + 8;
                }
                else if (Free_Com[free_No, free_data + 6] == 87)
                {
                    switch (Command)
                    {
                        /***** X RESET條件演算 *****/
                        case 1:
                            if (((SET_IN >> (Command_No - 1)) & 0x00000001) == 0x0)
                            { Cond_F = 1; }
                            break;
                        /***** Y RESET條件演算 *****/
                        case 2:
                            if (((SET_OUTPUT >> (Command_No - 1)) & 0x00000001) == 0x0)
                            { Cond_F = 1; }
                            break;
                        /***** R條件演算 *****/
                        case 3:
                            if (Command_No < 65)
                            {
                                if (((Relay_OUT[0] >> (Command_No - 1)) & 0x00000001) == 0x0)
                                { Cond_F = 1; }
                            }
                            if ((Command_No < 129) && (64 < Command_No))
                            {
                                if (((Relay_OUT[1] >> (Command_No - 65)) & 0x00000001) == 0x0)
                                { Cond_F = 1;}
                            }
                            if ((Command_No < 193) && (128 < Command_No))
                            {
                                if (((Relay_OUT[2] >> (Command_No - 129)) & 0x00000001) == 0x0)
                                { Cond_F = 1; }
                            }
                            if ((Command_No < 257) && (192 < Command_No))
                            {
                                if (((Relay_OUT[3] >> (Command_No - 193)) & 0x00000001) == 0x0)
                                { Cond_F = 1; }
                            }
                            break;
                        /***** ETHER條件演算 *****/
                        case 4:
                            if (((Ether_Flag >> (Command_No - 1)) & 0x00000001) == 0x0)
                            { Cond_F = 1; }
                            break;
                        /***** TP_RESET條件演算 *****/
                        case 5:
                            if (Command_No < 65)
                            {
                                if (((TP_IN[0] >> (Command_No - 1)) & 0x00000001) == 0x0)
                                { Cond_F = 1; }
                            }
                            if ((Command_No < 129) && (64 < Command_No))
                            {
                                if (((TP_IN[1] >> (Command_No - 65)) & 0x00000001) == 0x0)
                                { Cond_F = 1;}
                            }
                            if ((Command_No < 193) && (128 < Command_No))
                            {
                                if (((TP_IN[2] >> (Command_No - 129)) & 0x00000001) == 0x0)
                                { Cond_F = 1; }
                            }
                            if ((Command_No < 257) && (192 < Command_No))
                            {
                                if (((TP_IN[3] >> (Command_No - 193)) & 0x00000001) == 0x0)
                                { Cond_F = 1; }
                            }
                            break;
                        /***** RUN條件演算 *****/
                        case 11:
                            if (RUN_flag == 0)
                            {
                                Cond_F = 1;
                            }
                            break;
                        /***** RUN_INI條件演算 *****/
                        case 12:
                            if (RUN_INI_flag == 0)
                            {
                                Cond_F = 1;
                            }
                            break;
                        case 0:
                        default:
                            break;
                    }
                    free_data = free_data + 8;
                }
            }
            /***** X OUT演算 *****/
            if (Cond_F == 1)
            {
                /* X </> 命令 */
                if (Y_F == 1) { XY_cons[XY_No] = 1; Cond_C2 = 0; }
                /* OR 命令 */
                if (OR_F == 1) { XY_cons[XY_No] = 1; Y_F = 1; return; }
            }
            else
            {
                // On a false item the bracket result is cleared, unless Y_F, OR_F and brackets ==
                // 1 all hold, in which case an earlier true result is kept. Under AND, Y_F ends
                // the caller's loop and AND_NG records the failure.
                if ((Y_F == 1) && (OR_F == 1) && (brackets == 1))
                {
                    /* 多重カッコの時の対策 */
                }
                else { XY_cons[XY_No] = 0; }
                /* AND 命令 */
                if (AND_F == 1) { Y_F = 1; AND_NG = 1; }
            }
        }
        /// <summary>
        /// Evaluates one step inside a bracket that contains nested brackets. It either combines
        /// the nested results (brackets == 2) or decodes a condition item (brackets == 1), then
        /// updates XY_cons[XY_No]. On a true result, Bra_end sets the result to 1. OR sets the
        /// result to 1 and moves the cursor to Free2 so the caller's loop ends. AND sets the result
        /// to 1 and returns when Y_F is set and AND_NG is 0.
        /// </summary>
        private void free_judg3()
        {
            int ssi, XY_No5;
            XY_No5 = 0;
            // For a nested bracket, the cursor here is on the second number cell of its 89, so
            // this check reads that cell.
            if (Free_Com[free_No, free_data] == 90){ free_data++;}
            else
            {
                // With neither AND nor OR mode set, Cond_F keeps its value from the previous step.
                if (brackets == 2)
                {
                    if ((AND_F == 1) && (OR_F == 0))
                    {
                        // AND over every bracket listed in XY_F_No, stopping at the first 0.
                        // Example: with XY_cons[1] = 1 and XY_cons[2] = 0 for nested brackets 2
                        // and 3, Cond_F becomes 0. An OR over the same bits gives 1.
                        for (ssi = 0; ssi < X_F; ssi++)
                        {
                            XY_No5 = (XY_F_No[ssi] - 1);
                            Cond_F = XY_cons[XY_No5] & 0x1;
                            Cond_F = Cond_F & 0x1;
                            if (Cond_F == 0) { ssi = X_F; Cond_F = 0; }
                        }
                    }
                    else if ((AND_F == 0) && (OR_F == 1))
                    {
                        // OR over the same list, stopping at the first 1.
                        for (ssi = 0; ssi < X_F; ssi++)
                        {
                            XY_No5 = (XY_F_No[ssi] - 1);
                            Cond_F = XY_cons[XY_No5] & 0x1;
                            if (Cond_F == 1) { ssi = X_F; Cond_F=1;}
                        }
                    }
                }
                /* X LD X命令条件判定*/
                else
                {
                    // A plain item is decoded and tested exactly as in free_judg, and Cond_C2
                    // counts it.
                    Cond_F = 0;
                    Cond_C2++;
                    Command = Free_Com[free_No, free_data] << 4;
                    Command = Command + (Free_Com[free_No, free_data + 1] & 0xF);
                    Command_No = Free_Com[free_No, free_data + 2] << 12;
                    Command_No = Command_No + (Free_Com[free_No, free_data + 3] << 8);
                    Command_No = Command_No + (Free_Com[free_No, free_data + 4] << 4);
                    Command_No = Command_No + (Free_Com[free_No, free_data + 5] & 0xF);
                    // Unlike free_judg2, each connector here clears the opposite mode flag. An 88
                    // connector, meaning a bracket follows the item, sets Y_F.
                    if (Free_Com[free_No, free_data + 7] == 84) { AND_F = 1; OR_F = 0; }
                    else if (Free_Com[free_No, free_data + 7] == 85) { OR_F = 1; AND_F = 0; }
                    else if (Free_Com[free_No, free_data + 7] == 88) { Y_F = 1; }
                    if (Free_Com[free_No, free_data + 6] == 86)
                    {
                        switch (Command)
                        {
                            /***** X SET條件演算 *****/
                            case 1:
                                if (((SET_IN >> (Command_No - 1)) & 0x00000001) == 0x1)
                                { Cond_F = 1; }
                                break;
                            /***** Y SET條件演算 *****/
                            case 2:
                                if (((SET_OUTPUT >> (Command_No - 1)) & 0x00000001) == 0x1)
                                { Cond_F = 1; }
                                break;
                            /***** R條件演算 *****/
                            case 3:
                                if (Command_No < 65)
                                {
                                    if (((Relay_OUT[0] >> (Command_No - 1)) & 0x00000001) == 0x1)
                                    { Cond_F = 1; }
                                }
                                if ((Command_No < 129) && (64 < Command_No))
                                {
                                    if (((Relay_OUT[1] >> (Command_No - 65)) & 0x00000001) == 0x1)
                                    { Cond_F = 1;}
                                }
                                if ((Command_No < 193) && (128 < Command_No))
                                {
                                    if (((Relay_OUT[2] >> (Command_No - 129)) & 0x00000001) == 0x1)
                                    { Cond_F = 1; }
                                }
                                if ((Command_No < 257) && (192 < Command_No))
                                {
                                    if (((Relay_OUT[3] >> (Command_No - 193)) & 0x00000001) == 0x1)
                                    { Cond_F = 1; }
                                }
                                break;
                            /***** ETHER條件演算 *****/
                            case 4:
                                if (((Ether_Flag >> (Command_No - 1)) & 0x00000001) == 0x1)
                                { Cond_F = 1; }
                                break;
                            /***** TP_Enable條件演算 *****/
                            case 5:
                                if (Command_No < 65)
                                {
                                    if (((TP_IN[0] >> (Command_No - 1)) & 0x00000001) == 0x1)
                                    { Cond_F = 1; }
                                }
                                if ((Command_No < 129) && (64 < Command_No))
                                {
                                    if (((TP_IN[1] >> (Command_No - 65)) & 0x00000001) == 0x1)
                                    { Cond_F = 1;}
                                }
                                if ((Command_No < 193) && (128 < Command_No))
                                {
                                    if (((TP_IN[2] >> (Command_No - 129)) & 0x00000001) == 0x1)
                                    { Cond_F = 1; }
                                }
                                if ((Command_No < 257) && (192 < Command_No))
                                {
                                    if (((TP_IN[3] >> (Command_No - 193)) & 0x00000001) == 0x1)
                                    { Cond_F = 1; }
                                }
                                break;
                            /***** RUN條件演算 *****/
                            case 11:
                                if (RUN_flag == 1)
                                {
                                    Cond_F = 1;
                                }
                                break;
                            /***** RUN_INI條件演算 *****/
                            case 12:
                                if (RUN_INI_flag == 1)
                                {
                                    Cond_F = 1;
                                }
                                break;
                            case 0:
                            default:
                                break;
                        }
                        // Seven cells rather than eight, because the caller's loop adds the last
                        // one.
                        free_data = free_data + 7;
                    }
                    else if (Free_Com[free_No, free_data + 6] == 87)
                    {
                        switch (Command)
                        {
                            /***** X RESET條件演算 *****/
                            case 1:
                                if (((SET_IN >> (Command_No - 1)) & 0x00000001) == 0x0)
                                { Cond_F = 1; }
                                break;
                            /***** Y RESET條件演算 *****/
                            case 2:
                                if (((SET_OUTPUT >> (Command_No - 1)) & 0x00000001) == 0x0)
                                { Cond_F = 1; }
                                break;
                            /***** R條件演算 *****/
                            case 3:
                                if (Command_No < 65)
                                {
                                    if (((Relay_OUT[0] >> (Command_No - 1)) & 0x00000001) == 0x0)
                                    { Cond_F = 1; }
                                }
                                if ((Command_No < 129) && (64 < Command_No))
                                {
                                    if (((Relay_OUT[1] >> (Command_No - 65)) & 0x00000001) == 0x0)
                                    { Cond_F = 1;}
                                }
                                if ((Command_No < 193) && (128 < Command_No))
                                {
                                    if (((Relay_OUT[2] >> (Command_No - 129)) & 0x00000001) == 0x0)
                                    { Cond_F = 1; }
                                }
                                if ((Command_No < 257) && (192 < Command_No))
                                {
                                    if (((Relay_OUT[3] >> (Command_No - 193)) & 0x00000001) == 0x0)
                                    { Cond_F = 1; }
                                }
                                break;
                            /***** ETHER條件演算 *****/
                            case 4:
                                if (((Ether_Flag >> (Command_No - 1)) & 0x00000001) == 0x0)
                                { Cond_F = 1; }
                                break;
                            /***** TP_RESET條件演算 *****/
                            case 5:
                                if (Command_No < 65)
                                {
                                    if (((TP_IN[0] >> (Command_No - 1)) & 0x00000001) == 0x0)
                                    { Cond_F = 1; }
                                }
                                if ((Command_No < 129) && (64 < Command_No))
                                {
                                    if (((TP_IN[1] >> (Command_No - 65)) & 0x00000001) == 0x0)
                                    { Cond_F = 1;}
                                }
                                if ((Command_No < 193) && (128 < Command_No))
                                {
                                    if (((TP_IN[2] >> (Command_No - 129)) & 0x00000001) == 0x0)
                                    { Cond_F = 1; }
                                }
                                if ((Command_No < 257) && (192 < Command_No))
                                {
                                    if (((TP_IN[3] >> (Command_No - 193)) & 0x00000001) == 0x0)
                                    { Cond_F = 1; }
                                }
                                break;
                            /***** RUN條件演算 *****/
                            case 11:
                                if (RUN_flag == 0)
                                {
                                    Cond_F = 1;
                                }
                                break;
                            /***** RUN_INI條件演算 *****/
                            case 12:
                                if (RUN_INI_flag == 0)
                                {
                                    Cond_F = 1;
                                }
                                break;
                            case 0:
                            default:
                                break;
                        }
                        free_data = free_data + 7;
                    }
                }
            }
            /***** X </> XY演算 *****/
            if (Cond_F == 1)
            {
                /* X </> 命令 */
                if (Bra_end == 1) {XY_cons[XY_No] = 1;Cond_C2 = 0x30;}
                /* OR ブランケット命令 */
                if (OR_F == 1) { XY_cons[XY_No] = 1; Y_F = 1; free_data = Free2; return; }
                /* AND ブランケット命令 */
                if ((Y_F == 1) && (AND_F == 1) && (AND_NG == 0)) { XY_cons[XY_No] = 1; return ; }
            }
            else
            {
                // Same retention rule as in free_judg2. Under AND, AND_NG becomes 49 (nonzero),
                // which blocks the AND success path for later items until an OR connector or the
                // next bracket resets it to 0.
                if ((Y_F == 1) && (OR_F == 1) && (brackets == 1))
                {
                    /* 多重カッコの時の対策 */
                }
                else { XY_cons[XY_No] = 0; }
                /* AND ブランケット命令 */
                if (AND_F == 1) { Y_F = 1; AND_NG = 49; }
            }
        }
    }
}
