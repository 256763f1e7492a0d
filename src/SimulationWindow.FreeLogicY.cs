/*
 * Evaluates one element of a free-logic condition sequence stored as small numeric codes in row
 * free_No of Free_Com, reading from position free_data and writing the outcome into shared fields.
 * The brackets field chooses the mode. A value of 2 copies a stored XY_cons result into Cond_F,
 * while a value of 1 decodes an eight-element record, tests one bit of the input, output, relay,
 * Ethernet or timer state (or the RUN or INI flag) and sets a connector flag. Afterwards a true
 * Cond_F may OR this row's OUT_table mask into to_Free_OUT, and an OR success or an AND failure
 * moves free_data to Data_length. Cond_F, the connector flags and free_data all live in fields, so
 * each call starts from the state the previous call left.
 */
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;

namespace WelvaVia
{   /// <summary>
    /// Interaction logic for SimulationWindow.xaml
    /// </summary>
    public partial class SimulationWindow : Window
    {
        /// <summary>
        /// Returns nothing; its results are the updated free_data cursor, Cond_F, AND_F, OR_F, Y_F,
        /// Cond_C2 and to_Free_OUT, and it reads free_No, free_data, brackets and Bra_end as
        /// already set.
        /// </summary>
        void free_judg4()
        {
            // A 90 code consumes one element and evaluates nothing, so Cond_F keeps the value from
            // the previous call, and the result check at the end still runs with that earlier
            // value.
            if ((Free_Com[free_No, free_data]) == 90)
            {//'Y'이면
            //'AND TO Y', 'OR TO Y'판단 위해 넘김
                free_data++;
            }
            else if (brackets == 2)
            {//'Y' 관련 조건
                // All three branches assign the same value and differ only in the flag combination
                // they accept, so with both AND_F and OR_F set Cond_F keeps its old value; XY_No2
                // is one-based (1 reads XY_cons[0]) and free_data is not advanced in this mode.
                if ((AND_F == 1) && (OR_F == 0))
                {//'AND TO Y'
                    Cond_F = XY_cons[XY_No2 - 1];
                }
                else if ((AND_F == 0) && (OR_F == 1))
                {//'OR TO Y'
                    Cond_F = XY_cons[XY_No2 - 1];
                }
                else if ((AND_F == 0) && (OR_F == 0))
                {//'Y'
                    Cond_F = XY_cons[XY_No2 - 1];
                }
            }
            else if (brackets == 1)
            {
                // Cond_F is cleared first so that a failed test, an unknown Command, or a number
                // outside 1 to 256 for the banked sources all leave the condition false.
                Cond_F = 0;
                Cond_C2++;
                // Command is the first element shifted up four bits plus the low nibble of the
                // second; elements 0 and 3 give Command 3, the relay case. The first element is
                // not masked, so any higher bits it has carry into the result.
                Command = (((Free_Com[free_No, (free_data)])) << 4);
                Command += (((Free_Com[free_No, (free_data + 1)])) & 0X0f);//명령어 번호

                // Command_No is built from four elements, most significant first, each shifted by
                // a further four bits; elements 0, 0, 4, 1 give 0x41, which is 65. Only the last
                // element is masked to a nibble.
                Command_No = (((Free_Com[free_No, (free_data + 2)])) << 12);
                Command_No += (((Free_Com[free_No, (free_data + 3)])) << 8);
                Command_No += (((Free_Com[free_No, (free_data + 4)])) << 4);
                Command_No += (((Free_Com[free_No, (free_data + 5)])) & 0X0f);//번호

                // At most one connector flag is set per record and none is cleared here, so a flag
                // set by an earlier record stays set for later calls.
                if ((Free_Com[free_No, (free_data + 7)]) == 84)
                {//'AND'
                    AND_F = 1;
                }
                else if ((Free_Com[free_No, (free_data + 7)]) == 85)
                {//'OR'
                    OR_F = 1;
                }
                else if ((Free_Com[free_No, (free_data + 7)]) == 88)
                {//'X'(다음에 조건이 올 때, OR 중 X 조건)
                    Y_F = 1;
                }

                // Element 6 selects a direct (86) or inverted (87) test; with any other code no
                // test runs and free_data is not advanced, so the next call rereads the same
                // record.
                if ((Free_Com[free_No, (free_data + 6)]) == 86)
                {//'='
                    switch (Command)
                    {
                        case 1:
                            // Bit Command_No - 1 is tested, so contact number 1 is bit 0.
                            if (((SET_IN >> (Command_No - 1)) & 0x1) == 1)
                            {
                                Cond_F = 1;
                            }
                            break;//입력접점 판단
                        case 2:
                            if (((SET_OUTPUT >> (Command_No - 1)) & 0x1) == 1)
                            {
                                Cond_F = 1;
                            }
                            break;//출력접점 판단
                        case 3:
                            // Relay numbers 1 to 256 are split across four banks of 64, and the
                            // number minus the bank's first number gives the bit: relay 65 is bit
                            // 0 of Relay_OUT[1] and relay 200 is bit 7 of Relay_OUT[3].
                            if (Command_No < 65)
                            {
                                if (((Relay_OUT[0] >> (Command_No - 1)) & 0x1) == 1)
                                {
                                    Cond_F = 1;
                                }
                            }
                            else if (Command_No < 129)
                            {
                                if (((Relay_OUT[1] >> (Command_No - 65)) & 0x1) == 1)
                                {
                                    Cond_F = 1;
                                }
                            }
                            else if (Command_No < 193)
                            {
                                if (((Relay_OUT[2] >> (Command_No - 129)) & 0x1) == 1)
                                {
                                    Cond_F = 1;
                                }
                            }
                            else if (Command_No < 257)
                            {
                                if (((Relay_OUT[3] >> (Command_No - 193)) & 0x1) == 1)
                                {
                                    Cond_F = 1;
                                }
                            }
                            break;//릴레이 판단
                        case 4:
                            if (((Ether_Flag >> (Command_No - 1)) & 0x1) == 1)
                            {
                                Cond_F = 1;
                            }
                            break;//이더넷 판단
                        case 5:
                            // Timer contacts use the same four-bank split of 64 numbers as the
                            // relays.
                            if (Command_No < 65)
                            {
                                if (((TP_IN[0] >> (Command_No - 1)) & 0x1) == 1)
                                {
                                    Cond_F = 1;
                                }
                            }
                            else if (Command_No < 129)
                            {
                                if (((TP_IN[1] >> (Command_No - 65)) & 0x1) == 1)
                                {
                                    Cond_F = 1;
                                }
                            }
                            else if (Command_No < 193)
                            {
                                if (((TP_IN[2] >> (Command_No - 129)) & 0x1) == 1)
                                {
                                    Cond_F = 1;
                                }
                            }
                            else if (Command_No < 257)
                            {
                                if (((TP_IN[3] >> (Command_No - 193)) & 0x1) == 1)
                                {
                                    Cond_F = 1;
                                }
                            }
                            break;//타이머 판단       
                        // RUN and INI ignore Command_No and are true only when their flag is
                        // exactly 1.
                        case 11://RUN
                            if (RUN_flag == 1)
                            {
                                Cond_F = 1;
                            }
                            break;
                        case 12://INI
                            if (RUN_INI_flag == 1)
                            {
                                Cond_F = 1;
                            }
                            break;
                        case 0:
                        default:
                            break;
                    }//switch(Command) done
                    // Steps past the whole eight-element record (two command elements, four number
                    // elements, the operator and the connector) so the next call starts at the
                    // following record.
                    free_data = free_data + 8;
                }//
                else if ((Free_Com[free_No, (free_data + 6)]) == 87)
                {//NOT
                    // Mirrors the '=' switch with every test inverted, so Cond_F becomes 1 when
                    // the bit or flag is 0; a banked number above 256 still leaves Cond_F at 0.
                    switch (Command)
                    {
                        case 1:
                            if (((SET_IN >> (Command_No - 1)) & 0x1) == 0)
                            {
                                Cond_F = 1;
                            }
                            break;//입력접점 판단
                        case 2:
                            if (((SET_OUTPUT >> (Command_No - 1)) & 0x1) == 0)
                            {
                                Cond_F = 1;
                            }
                            break;//출력접점 판단
                        case 3:
                            if (Command_No < 65)
                            {
                                if (((Relay_OUT[0] >> (Command_No - 1)) & 0x1) == 0)
                                {
                                    Cond_F = 1;
                                }
                            }
                            else if (Command_No < 129)
                            {
                                if (((Relay_OUT[1] >> (Command_No - 65)) & 0x1) == 0)
                                {
                                    Cond_F = 1;
                                }
                            }
                            else if (Command_No < 193)
                            {
                                if (((Relay_OUT[2] >> (Command_No - 129)) & 0x1) == 0)
                                {
                                    Cond_F = 1;
                                }
                            }
                            else if (Command_No < 257)
                            {
                                if (((Relay_OUT[3] >> (Command_No - 193)) & 0x1) == 0)
                                {
                                    Cond_F = 1;
                                }
                            }
                            break;//릴레이 판단
                        case 4:
                            if (((Ether_Flag >> (Command_No - 1)) & 0x1) == 0)
                            {
                                Cond_F = 1;
                            }
                            break;//이더넷 판단
                        case 5:
                            if (Command_No < 65)
                            {
                                if (((TP_IN[0] >> (Command_No - 1)) & 0x1) == 0)
                                {
                                    Cond_F = 1;
                                }
                            }
                            else if (Command_No < 129)
                            {
                                if (((TP_IN[1] >> (Command_No - 65)) & 0x1) == 0)
                                {
                                    Cond_F = 1;
                                }
                            }
                            else if (Command_No < 193)
                            {
                                if (((TP_IN[2] >> (Command_No - 129)) & 0x1) == 0)
                                {
                                    Cond_F = 1;
                                }
                            }
                            else if (Command_No < 257)
                            {
                                if (((TP_IN[3] >> (Command_No - 193)) & 0x1) == 0)
                                {
                                    Cond_F = 1;
                                }
                            }
                            break;//타이머 판단
                        case 11://RUN
                            if (RUN_flag == 0)
                            {
                                Cond_F = 1;
                            }
                            break;
                        case 12://INI
                            if (RUN_INI_flag == 0)
                            {
                                Cond_F = 1;
                            }
                            break;
                        case 0:
                        default:
                            break;
                    }//switch(Command) done
                    free_data = free_data + 8;
                }//
            }//brackets==1일때 if문 done

            // This check runs after every path, including the 90 skip and brackets values other
            // than 1 or 2, so it acts on whatever Cond_F currently holds.
            if (Cond_F == 1)
            {
                // With Bra_end equal to 1, a true condition alone switches on this row's output
                // bits; the mask is ORed in, so bits already set in to_Free_OUT are kept.
                if (Bra_end == 1)
                {
                    to_Free_OUT |= OUT_table[free_No];
                }


                // Under OR, one true condition settles the chain: the output bits are set and
                // free_data is moved to Data_length, the same value the AND failure below uses to
                // abandon the row.
                if (OR_F == 1)
                {
                    to_Free_OUT |= OUT_table[free_No];
                    free_data = Data_length;
                }
            }
            else
            {
                to_Free_OUT |= 0;//This is the same !!!!

                // Under AND, one false condition makes the whole chain false, so free_data jumps
                // to Data_length without any output bits being set.
                if (AND_F == 1)
                {
                    free_data = Data_length;
                }
            }
        }// free_judg() DONE
    }
}
