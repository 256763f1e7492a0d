/*
 * Evaluates one compare instruction of a program for the simulation window. The row
 * PRG_COM[Program_No, column] is read as hex-digit characters through CNV_HEX, and the code in
 * column 1 picks the work: 8 and 9 compare against a timer or counter, 10 compares serial data
 * numerically or by character, 13 runs a barcode comparison, and 11 and 12 do nothing. Operands
 * come either from digits written in the row or from the TP_Val and Ether_Val tables, through a
 * one-based index written in the row. Everything passes through shared fields, and results go to
 * Inequality_Sign, Serial_Char_jude, Barcode_jude or IS_check_NO.
 */
namespace WelvaVia {
using System.Printing;
using System.Security.Policy;
using System.Windows;
using System.Windows.Controls;
using System.Xaml;
using System.IO.Ports;
using System.Windows.Forms;
using Application = System.Windows.Application;
using MessageBox = System.Windows.MessageBox;
using Button = System.Windows.Controls.Button;
using TextBox = System.Windows.Controls.TextBox;
using Orientation = System.Windows.Controls.Orientation;

public partial class SimulationWindow : Window
{
/// <summary>
/// Takes no arguments and returns nothing. It reads Program_No and the PRG_COM row, and it leaves
/// its results in fields or in the calls it makes. It first sets IS_ON_FLAG to the bit for
/// Program_No, which the disabled-timer and failed-serial paths test before calling IS_check_NO. A
/// column 1 code outside 8 to 13 matches no case, so for such rows the method changes at most
/// IS_ON_FLAG and CNT3. TP_Num and CNT3 are reused as scratch across branches, so their values
/// after the call depend on the path taken.
/// </summary>
private void Num_Con_Check()
    {
        // Local column index shared by all the digit-gathering loops. Each loop reads a fixed run
        // of columns of the row, for example 2 to 5 or 17 to 21, and sets r afresh at its start,
        // so no value carries over between loops.
        ulong r = 0;

        // Program numbers 0 to 15 take their bit from OUT_IS. The shift binds tighter than &, so
        // this is (OUT_IS >> Program_No) & 1: with Program_No 5 and OUT_IS 0x0020 the result is 1.
        // IS_ON_FLAG is then 0 or 1, the only values the later tests compare it with.
        if ( Program_No < 16 ){
            IS_ON_FLAG = OUT_IS >> Program_No & 0x01;
        } else if ( Program_No < 80 ) {
            // Program numbers 16 to 79 map onto Relay_IS[0], with CNT3 holding the bit offset 0 to
            // 63; Program_No 20 gives CNT3 = 4 and reads bit 4. CNT3 is scratch here: the floating
            // branches below overwrite it with a fraction digit, so nothing after this block
            // relies on the offset.
            CNT3 = Program_No - 16;
            IS_ON_FLAG = (ulong) (( Relay_IS[0] >> CNT3) & 0x01);
        } else if ( Program_No < 144 ) {
            // The next 64 numbers, 80 to 143, use Relay_IS[1]. Program_No 90 gives CNT3 = 10 and
            // reads bit 10 of that word.
            CNT3 = Program_No - 80;
            IS_ON_FLAG = (ulong) (( Relay_IS[1] >> CNT3) & 0x01);
        } else if ( Program_No < 208 ) {
            // Numbers 144 to 207 use Relay_IS[2]. For example, Program_No 200 gives offset 56.
            CNT3 = Program_No - 144;
            IS_ON_FLAG = (ulong) (( Relay_IS[2] >> CNT3) & 0x01);
        } else if ( Program_No < 272 ) {
            // Numbers 208 to 271 use Relay_IS[3]. Program_No 272 or more matches none of these
            // branches, so IS_ON_FLAG and CNT3 keep the values left by the previous call.
            CNT3 = Program_No - 208;
            IS_ON_FLAG = (ulong) (( Relay_IS[3] >> CNT3) & 0x01);
        }

        // The instruction code is the single hex digit in column 1. Codes 8 and 9 read column 1
        // again further down to choose between the timer and counter tables, so the result depends
        // on the row staying the same for the whole call.
        switch ( CNV_HEX( PRG_COM[Program_No ,1] ) ){
            case 8: /*TC　8@TIM0000、T0000*/
            // Codes 8 and 9 share one body. They differ only in the enable table and the
            // present-value table, and each of those is chosen by testing column 1 again.
            case 9:
                TCS_ID_No = 0;
                // Columns 2 to 5 hold the timer or counter number as four hex digits. Each pass
                // shifts the total left four bits and adds the next digit, so '0','0','1','A'
                // builds 0x1A = 26. The decrement after the loop makes it the zero-based index 25
                // used for TIM_ENA, CNT_ENA_F, Func_TIM and Func_CNT.
                for ( r = 2; r < 6; r++){
                    TCS_ID_No = TCS_ID_No << 4;             TCS_ID_No = TCS_ID_No + CNV_HEX(PRG_COM[Program_No, r]);
                } TCS_ID_No--;
                if ( CNV_HEX(PRG_COM[Program_No, 1]) == 8 ){
                    // TIM_ENA serves a timer row and CNT_ENA_F a counter row. Only 8 or 9 reaches
                    // this point, so one of the two assignments always runs and Num_Con_Ena never
                    // keeps a stale value here.
                    Num_Con_Ena = TIM_ENA[TCS_ID_No];
                } else if ( CNV_HEX(PRG_COM[Program_No, 1]) == 9 ){
                    Num_Con_Ena = CNT_ENA_F[TCS_ID_No];
                }
                // Only an enabled entry is compared. Columns 15 and 16 hold two sign codes that
                // are passed unchanged to Inequality_Sign; this method does not check their
                // values.
                if ( Num_Con_Ena == 1 ){
                    Ine_sign1 = CNV_HEX(PRG_COM[Program_No, 15]);
                    Ine_sign2 = CNV_HEX(PRG_COM[Program_No, 16]);

                    // Column 11 chooses the source of the first operand. 0 means five digits
                    // written in columns 6 to 10, 1 means TP_Val1, and 2 means a number folded
                    // from TP_Val2 and TP_Val3. 3 means Ether_Val1, and 4 means the same folding
                    // on Ether_Val2 and Ether_Val3. Table indexes are three digits in columns 12
                    // to 14. Any other digit matches no case, so the row makes no comparison at
                    // all.
                    switch (CNV_HEX(PRG_COM[Program_No, 11])){
                        case 0:
                            TC_Direct_Val1 = 0;
                            // Five hex digits give 0 to 0xFFFFF = 1048575; for example,
                            // '0','0','0','6','4' gives 0x64 = 100. The shift comes before the
                            // add, so the first column read ends up as the most significant digit.
                            for(r = 6; r < 11;r++){		TC_Direct_Val1 = TC_Direct_Val1 << 4;  TC_Direct_Val1 = TC_Direct_Val1 + CNV_HEX(PRG_COM[Program_No, r]);
                            }
                            // Column 22 chooses the second operand the same way, with written
                            // digits in columns 17 to 21 and a table index in columns 23 to 25. A
                            // digit outside 0 to 4 leaves TC_Direct_Val2 as the previous
                            // evaluation set it, and the comparison below still runs with that
                            // value.
                            switch (CNV_HEX(PRG_COM[Program_No, 22])){
                                case 0://一般値
                                    TC_Direct_Val2 = 0;
                					// Same five-digit build as the first operand, read from
                					// columns 17 to 21; five 'F' digits give 1048575.
                					for(r = 17; r < 22;r++){
                                        TC_Direct_Val2 = TC_Direct_Val2 << 4;
                                        TC_Direct_Val2 = TC_Direct_Val2 + CNV_HEX(PRG_COM[Program_No, r]);
                                    }
                                break;
                                case 1://TP32bit 整数値
                                    // The index is three hex digits weighted 256, 16 and 1:
                                    // '0','2','B' gives 2 × 16 + 11 = 43, and the decrement makes
                                    // it 42. The row counts entries from one, so a written 001
                                    // selects TP_Val1[0].
                                    TP_Num = CNV_HEX(PRG_COM[Program_No, 23]) << 8;
                                    TP_Num = TP_Num + ((CNV_HEX(PRG_COM[Program_No, 24])) << 4);
                                    TP_Num = TP_Num + CNV_HEX(PRG_COM[Program_No, 25]);
                                    TP_Num--;
                                    TC_Direct_Val2 =0;
                    				TC_Direct_Val2 = TP_Val1[TP_Num];
                                break;
                                case 2://TP浮動小数点
                                    TP_Num = CNV_HEX(PRG_COM[Program_No, 23]) << 8;
                                    TP_Num = TP_Num + ((CNV_HEX(PRG_COM[Program_No, 24])) << 4);
                                    TP_Num = TP_Num + CNV_HEX(PRG_COM[Program_No, 25]);
                                    TP_Num-- ;
                                    // The floating form is folded into one integer with a single
                                    // extra digit. TP_Val2 is multiplied by ten, and CNT3 adds
                                    // TP_Val3 divided by 10000, with the remainder dropped.
                                    // TP_Val2 = 123 and TP_Val3 = 45678 give CNT3 = 4 and an
                                    // operand of 1234.
                                    CNT3 = TP_Val3[TP_Num] / 10000;
                                    // From 10000 upward the scaled value would be at least 100000,
                                    // past five digits, so the operand is set to 99999 and TP_Val3
                                    // plays no part. TP_Val2 = 9999 with TP_Val3 = 99999 gives
                                    // 99990 + 9 = 99999 without this cap.
                                    if (TP_Val2[TP_Num] >= 10000){
                                        TC_Direct_Val2 = 0;
                                        TC_Direct_Val2 = 99999;
                                    }else{
                                        TC_Direct_Val2 = 0;
                            	        TC_Direct_Val2 = (TP_Val2[TP_Num] * 10) + CNT3;
                                    }
                                break;
                                case 3://ETHER32bit 整数値
                                    TP_Num = CNV_HEX(PRG_COM[Program_No, 23]) << 8;
                                    TP_Num = TP_Num + ((CNV_HEX(PRG_COM[Program_No, 24])) << 4);
                                    TP_Num = TP_Num + CNV_HEX(PRG_COM[Program_No, 25]);
                                    TP_Num--;
                                    // The Ether integer form reads Ether_Val1 at the same
                                    // three-digit index. Under this first-operand case only the
                                    // two Ether branches store the index in TP_Num2; the TP
                                    // branches leave TP_Num2 unchanged.
                                    TP_Num2 = TP_Num;
                                    TC_Direct_Val2 =0;
                                    TC_Direct_Val2 = Ether_Val1[TP_Num];
                                break;
                                case 4://ETHER浮動小数点
                                    TP_Num = CNV_HEX(PRG_COM[Program_No, 23]) << 8;
                                    TP_Num = TP_Num + ((CNV_HEX(PRG_COM[Program_No, 24])) << 4);
                                    TP_Num = TP_Num + CNV_HEX(PRG_COM[Program_No, 25]);
                                    TP_Num--;
                                    TP_Num2 = TP_Num;
                                    // Same folding and cap as the TP floating form, applied to
                                    // Ether_Val2 and Ether_Val3. Ether_Val2 = 7 and Ether_Val3 =
                                    // 25000 give 70 + 2 = 72, and Ether_Val2 = 12000 gives 99999.
                                    CNT3 = Ether_Val3[TP_Num] / 10000;
                                    if (Ether_Val2[TP_Num] >= 10000){
                                        TC_Direct_Val2 = 0;
                                        TC_Direct_Val2 = 99999;
                                    }else{
                                        TC_Direct_Val2 = 0;
                                        TC_Direct_Val2 = (Ether_Val2[TP_Num] * 10) + CNT3;
                                    }
                                break;
                                }

                            // The present value is the timer or counter entry at the decoded
                            // index. Column 1 is tested again because both codes reach this point:
                            // a row with code 8 compares against Func_TIM, one with code 9 against
                            // Func_CNT.
                            if (CNV_HEX(PRG_COM[Program_No ,1]) == 8){Pre_Val_IS = Func_TIM[TCS_ID_No];}
                            else if (CNV_HEX(PRG_COM[Program_No ,1]) == 9){Pre_Val_IS = Func_CNT[TCS_ID_No];}

                            // The arguments are the two operands, the two sign codes and the
                            // present value. The last three are zero. In those positions the
                            // serial comparison passes the channel's decimal part and the two
                            // operand fractions, and the timer path has no fractions to pass.
                            Inequality_Sign(TC_Direct_Val1,TC_Direct_Val2,Ine_sign1,Ine_sign2,Pre_Val_IS,0,0,0);

                            break;
                        case 1://TP32bit  整数値
                            // Case 1 takes the first operand from TP_Val1, indexed by columns 12
                            // to 14. It does not read the written digits in columns 6 to 10. The
                            // second operand and the comparison follow the same pattern as case 0.
                            TP_Num  = CNV_HEX(PRG_COM[Program_No ,12]) << 8;
                            TP_Num  = TP_Num + ((CNV_HEX(PRG_COM[Program_No ,13])) << 4);
                            TP_Num  = TP_Num + CNV_HEX(PRG_COM[Program_No ,14]);
                            TP_Num--;
                            TC_Direct_Val1 =0;
                            TC_Direct_Val1 = TP_Val1[TP_Num];

                            // Second operand for the TP-integer case, chosen by column 22 exactly
                            // as under case 0. Here too only the Ether branches set TP_Num2.
                            switch (CNV_HEX(PRG_COM[Program_No ,22] )){
                                case 0://一般値
                                    TC_Direct_Val2 = 0;
                					for(r = 17; r < 22;r++){
                                        TC_Direct_Val2 = TC_Direct_Val2 << 4;
                                        TC_Direct_Val2 = TC_Direct_Val2 + CNV_HEX(PRG_COM[Program_No ,r]);
                                    }
                                break;

                                case 1://TP32bit 整数値
                                    TP_Num = CNV_HEX(PRG_COM[Program_No, 23]) << 8;
                                    TP_Num = TP_Num + ((CNV_HEX(PRG_COM[Program_No, 24])) << 4);
                                    TP_Num = TP_Num + CNV_HEX(PRG_COM[Program_No, 25]);
                                    TP_Num--;
                                    TC_Direct_Val2 =0;
                    				TC_Direct_Val2 = TP_Val1[TP_Num];
                                break;

                                // TP floating second operand: the index comes from columns 23 to
                                // 25 and the same fold applies. TP_Val2 = 0 and TP_Val3 = 80000
                                // give 8.
                                case 2://TP浮動小数点
                                    TP_Num = CNV_HEX(PRG_COM[Program_No, 23]) << 8;
                                    TP_Num = TP_Num + ((CNV_HEX(PRG_COM[Program_No, 24])) << 4);
                                    TP_Num = TP_Num + CNV_HEX(PRG_COM[Program_No, 25]);
                                    TP_Num-- ;
                                    // TP_Val3 divided by 10000 gives the one digit kept. A TP_Val3
                                    // below 10000, such as 9999, contributes 0.
                                    CNT3 = TP_Val3[TP_Num] / 10000;

                                    if (TP_Val2[TP_Num] >= 10000){
                                        TC_Direct_Val2 = 0;
                                        TC_Direct_Val2 = 99999;
                                    }else{
                        	            TC_Direct_Val2 = 0;
                                        TC_Direct_Val2 = (TP_Val2[TP_Num] * 10) + CNT3;
                                    }
                                break;

                                case 3://ETHER32bit 整数値
                                    TP_Num = CNV_HEX(PRG_COM[Program_No, 23]) << 8;
                                    TP_Num = TP_Num + ((CNV_HEX(PRG_COM[Program_No, 24])) << 4);
                                    TP_Num = TP_Num + CNV_HEX(PRG_COM[Program_No, 25]);
                                    TP_Num-- ;
                                    TP_Num2 = TP_Num;
                                    TC_Direct_Val2 = 0;
                                    TC_Direct_Val2 = Ether_Val1[TP_Num];
                                break;

                                // Ether floating second operand, with TP_Num2 set to its index.
                                // Ether_Val2 = 250 and Ether_Val3 = 0 give 2500.
                                case 4://ETHER浮動小数点
                                    TP_Num = CNV_HEX(PRG_COM[Program_No, 23]) << 8;
                                    TP_Num = TP_Num + ((CNV_HEX(PRG_COM[Program_No, 24])) << 4);
                                    TP_Num = TP_Num + CNV_HEX(PRG_COM[Program_No, 25]);
                                    TP_Num-- ;
                                    TP_Num2 = TP_Num;
                                    CNT3 = Ether_Val3[TP_Num] / 10000;

                                    if (Ether_Val2[TP_Num] >= 10000){
                                        TC_Direct_Val2 = 0;
                                        TC_Direct_Val2 = 99999;
                                    }else{
                                        TC_Direct_Val2 = 0;
                                        TC_Direct_Val2 = (Ether_Val2[TP_Num] * 10) + CNT3;
                                    }
                                break;
                            }
                            if (CNV_HEX(PRG_COM[Program_No ,1]) == 8){Pre_Val_IS = Func_TIM[TCS_ID_No];}
                            else if (CNV_HEX(PRG_COM[Program_No ,1]) == 9){Pre_Val_IS = Func_CNT[TCS_ID_No];}

                            // Same call as under case 0, with the present value read for this
                            // operand pair just before it.
                            Inequality_Sign(TC_Direct_Val1,TC_Direct_Val2,Ine_sign1,Ine_sign2,Pre_Val_IS,0,0,0);
                            break;

                        case 2://TP浮動小数点
                            // Case 2 folds the first operand from TP_Val2 and TP_Val3 at the index
                            // in columns 12 to 14. It uses the same ten-times scale and the same
                            // cap at 99999 as the second-operand branches.
                            TP_Num  = CNV_HEX(PRG_COM[Program_No ,12]) << 8;
                            TP_Num  = TP_Num + ((CNV_HEX(PRG_COM[Program_No ,13])) << 4);
                            TP_Num  = TP_Num + CNV_HEX(PRG_COM[Program_No ,14]);
                            TP_Num-- ;
                            
                            // CNT3 is computed before the cap test, so it is filled even when the
                            // cap then discards it. TP_Val2 = 12 and TP_Val3 = 50000 give CNT3 = 5
                            // and an operand of 125.
                            CNT3 = TP_Val3[TP_Num] / 10000;

                            if (TP_Val2[TP_Num] >= 10000){
                                TC_Direct_Val1 = 0;
                                TC_Direct_Val1 = 99999;
                            }else{
                                TC_Direct_Val1 = 0;
                	            TC_Direct_Val1 = (TP_Val2[TP_Num] * 10) + CNT3;
                            } 

                            // Second-operand choice for the folded TP case. It uses the same
                            // columns and handles an unknown digit the same way as the earlier
                            // copies.
                            switch (CNV_HEX(PRG_COM[Program_No ,22] )){
                                case 0://一般値
                                    TC_Direct_Val2 = 0;
                					for(r = 17; r < 22;r++){
                                        TC_Direct_Val2 = TC_Direct_Val2 << 4;
                                        TC_Direct_Val2 = TC_Direct_Val2 + CNV_HEX(PRG_COM[Program_No ,r]);
                                    }
                                break;

                                case 1://TP32bit 整数値
                                    TP_Num = CNV_HEX(PRG_COM[Program_No, 23]) << 8;
                                    TP_Num = TP_Num + ((CNV_HEX(PRG_COM[Program_No, 24])) << 4);
                                    TP_Num = TP_Num + CNV_HEX(PRG_COM[Program_No, 25]);
                                    TP_Num--;
                                    TC_Direct_Val2 = 0;
                    				TC_Direct_Val2 = TP_Val1[TP_Num];
                                break;

                                case 2://TP浮動小数点
                                    TP_Num = CNV_HEX(PRG_COM[Program_No, 23]) << 8;
                                    TP_Num = TP_Num + ((CNV_HEX(PRG_COM[Program_No, 24])) << 4);
                                    TP_Num = TP_Num + CNV_HEX(PRG_COM[Program_No, 25]);
                                    TP_Num--;
                                    CNT3 = TP_Val3[TP_Num] / 10000;

                                    if (TP_Val2[TP_Num] >= 10000){
                                        TC_Direct_Val2 = 0;
                                        TC_Direct_Val2 = 99999;
                                    }else{
                                        TC_Direct_Val2 = 0;
                                        TC_Direct_Val2 = (TP_Val2[TP_Num] * 10) + CNT3;
                                    }
                                break;

                                case 3://ETHER32bit 整数値
                                    TP_Num = CNV_HEX(PRG_COM[Program_No, 23]) << 8;
                                    TP_Num = TP_Num + ((CNV_HEX(PRG_COM[Program_No, 24])) << 4);
                                    TP_Num = TP_Num + CNV_HEX(PRG_COM[Program_No, 25]);
                                    TP_Num--;
                                    TP_Num2 = TP_Num;
                                    TC_Direct_Val2 = 0;
                                    TC_Direct_Val2 = Ether_Val1[TP_Num];
                                break;

                                case 4://ETHER浮動小数点
                                    TP_Num = CNV_HEX(PRG_COM[Program_No, 23]) << 8;
                                    TP_Num = TP_Num + ((CNV_HEX(PRG_COM[Program_No, 24])) << 4);
                                    TP_Num = TP_Num + CNV_HEX(PRG_COM[Program_No, 25]);
                                    TP_Num--;
                                    TP_Num2 = TP_Num;
                                    CNT3 = Ether_Val3[TP_Num] / 10000;
                                    if (Ether_Val2[TP_Num] >= 10000){
                                        TC_Direct_Val2 = 0;
                                        TC_Direct_Val2 = 99999;
                                    }else{
                                        TC_Direct_Val2 = 0;
                                        TC_Direct_Val2 = (Ether_Val2[TP_Num] * 10) + CNT3;
                                    }
                                break;
                            }

                            if (CNV_HEX(PRG_COM[Program_No ,1]) == 8){Pre_Val_IS = Func_TIM[TCS_ID_No];}
                            else if (CNV_HEX(PRG_COM[Program_No ,1]) == 9){Pre_Val_IS = Func_CNT[TCS_ID_No];}

                            Inequality_Sign(TC_Direct_Val1,TC_Direct_Val2,Ine_sign1,Ine_sign2,Pre_Val_IS,0,0,0);
                            break;
                        case 3://ETHER32bit 整数値
                            TP_Num  = CNV_HEX(PRG_COM[Program_No ,12]) << 8;
                            TP_Num  = TP_Num + ((CNV_HEX(PRG_COM[Program_No ,13])) << 4);
                            TP_Num  = TP_Num + CNV_HEX(PRG_COM[Program_No ,14]);
                            TP_Num-- ;
                            // Case 3 reads the first operand from Ether_Val1 at the index in
                            // columns 12 to 14, and TP_Num1 keeps that index. Under this switch
                            // only cases 3 and 4 set TP_Num1, so after a TP first operand it holds
                            // whatever an earlier row left.
                            TP_Num1 = TP_Num;
                            TC_Direct_Val1 = 0;
                            TC_Direct_Val1 = Ether_Val1[TP_Num];
                            
                            // In this copy, and in the one under case 4, each table branch stores
                            // its index in TP_Num2, the TP ones included. The copies under cases 0
                            // to 2 set TP_Num2 only in their Ether branches.
                            switch (CNV_HEX(PRG_COM[Program_No ,22] )){
                                case 0://一般値
                                    TC_Direct_Val2 = 0;
                					for(r = 17; r < 22;r++){
                                        TC_Direct_Val2 = TC_Direct_Val2 << 4;
                                        TC_Direct_Val2 = TC_Direct_Val2 + CNV_HEX(PRG_COM[Program_No ,r]);
                                    }
                                break;

                                case 1://TP32bit 整数値
                                    TP_Num = CNV_HEX(PRG_COM[Program_No, 23]) << 8;
                                    TP_Num = TP_Num + ((CNV_HEX(PRG_COM[Program_No, 24])) << 4);
                                    TP_Num = TP_Num + CNV_HEX(PRG_COM[Program_No, 25]);
                                    TP_Num--;
                                    TP_Num2 = TP_Num;
                                    TC_Direct_Val2 = 0;
                    				TC_Direct_Val2 = TP_Val1[TP_Num];
                                break;

                                case 2://TP浮動小数点
                                    TP_Num = CNV_HEX(PRG_COM[Program_No, 23]) << 8;
                                    TP_Num = TP_Num + ((CNV_HEX(PRG_COM[Program_No, 24])) << 4);
                                    TP_Num = TP_Num + CNV_HEX(PRG_COM[Program_No, 25]);
                                    TP_Num--;
                                    TP_Num2 = TP_Num;
                                    // TP floating second operand under an Ether first operand.
                                    // TP_Val2 = 50 and TP_Val3 = 10000 give CNT3 = 1 and an
                                    // operand of 501.
                                    CNT3 = TP_Val3[TP_Num] / 10000;
                                    if (TP_Val2[TP_Num] >= 10000){
                                        TC_Direct_Val2 = 0;
                                        TC_Direct_Val2 = 99999;
                                    }else{
                                        TC_Direct_Val2 = 0;
                                        TC_Direct_Val2 = (TP_Val2[TP_Num] * 10) + CNT3;
                                    }
                                break;

                                case 3://ETHER32bit 整数値
                                    TP_Num = CNV_HEX(PRG_COM[Program_No, 23]) << 8;
                                    TP_Num = TP_Num + ((CNV_HEX(PRG_COM[Program_No, 24])) << 4);
                                    TP_Num = TP_Num + CNV_HEX(PRG_COM[Program_No, 25]);
                                    TP_Num--;
                                    TP_Num2 = TP_Num;
                                    TC_Direct_Val2 = 0;
                                    TC_Direct_Val2 = Ether_Val1[TP_Num];
                                break;

                                case 4://ETHER浮動小数点
                                    TP_Num = CNV_HEX(PRG_COM[Program_No, 23]) << 8;
                                    TP_Num = TP_Num + ((CNV_HEX(PRG_COM[Program_No, 24])) << 4);
                                    TP_Num = TP_Num + CNV_HEX(PRG_COM[Program_No, 25]);
                                    TP_Num--;
                                    TP_Num2 = TP_Num;
                                    CNT3 = Ether_Val3[TP_Num] / 10000;
                                    if (Ether_Val2[TP_Num] >= 10000){
                                        TC_Direct_Val2 = 0;
                                        TC_Direct_Val2 = 99999;
                                    }else{
                                        TC_Direct_Val2 = 0;
                                        TC_Direct_Val2 = (Ether_Val2[TP_Num] * 10) + CNT3;
                                    }
                                break;
                            }
                            if (CNV_HEX(PRG_COM[Program_No ,1]) == 8){Pre_Val_IS = Func_TIM[TCS_ID_No];}
                            else if (CNV_HEX(PRG_COM[Program_No ,1]) == 9){Pre_Val_IS = Func_CNT[TCS_ID_No];}

                            Inequality_Sign(TC_Direct_Val1,TC_Direct_Val2,Ine_sign1,Ine_sign2,Pre_Val_IS,0,0,0);
                            break;
                        case 4://ETHER浮動小数点
                            TP_Num  = CNV_HEX(PRG_COM[Program_No ,12]) << 8;
                            TP_Num  = TP_Num + ((CNV_HEX(PRG_COM[Program_No ,13])) << 4);
                            TP_Num  = TP_Num + CNV_HEX(PRG_COM[Program_No ,14]);
                            TP_Num--;
                            // Case 4 folds the first operand from Ether_Val2 and Ether_Val3 at the
                            // index in columns 12 to 14, and keeps the index in TP_Num1. An
                            // Ether_Val2 of 10000 or more caps it at 99999 whatever Ether_Val3
                            // holds.
                            TP_Num1 = TP_Num;
                            CNT3 = Ether_Val3[TP_Num] / 10000;
                            if (Ether_Val2[TP_Num] >= 10000){
                                TC_Direct_Val1 = 0;
                                TC_Direct_Val1 = 99999;
                            }else{
                                TC_Direct_Val1 = 0;
                                TC_Direct_Val1 = (Ether_Val2[TP_Num] * 10) + CNT3;
                            }

                            // Second operand for the Ether floating case; this copy matches the
                            // one under case 3.
                            switch (CNV_HEX(PRG_COM[Program_No ,22] )){
                                case 0://一般値
                                    TC_Direct_Val2 = 0;
                					for(r = 17; r < 22;r++){
                                        TC_Direct_Val2 = TC_Direct_Val2 << 4;
                                        TC_Direct_Val2 = TC_Direct_Val2 + CNV_HEX(PRG_COM[Program_No ,r]);
                                    }
                                break;

                                case 1://TP32bit 整数値
                                    TP_Num = CNV_HEX(PRG_COM[Program_No, 23]) << 8;
                                    TP_Num = TP_Num + ((CNV_HEX(PRG_COM[Program_No, 24])) << 4);
                                    TP_Num = TP_Num + CNV_HEX(PRG_COM[Program_No, 25]);
                                    TP_Num--;
                                    TP_Num2 = TP_Num;
                                    TC_Direct_Val2 = 0;
                    				TC_Direct_Val2 = TP_Val1[TP_Num];
                                break;

                                case 2://TP浮動小数点
                                    TP_Num = CNV_HEX(PRG_COM[Program_No, 23]) << 8;
                                    TP_Num = TP_Num + ((CNV_HEX(PRG_COM[Program_No, 24])) << 4);
                                    TP_Num = TP_Num + CNV_HEX(PRG_COM[Program_No, 25]);
                                    TP_Num--;
                                    TP_Num2 = TP_Num;
                                    CNT3 = TP_Val3[TP_Num] / 10000;
                                    if (TP_Val2[TP_Num] >= 10000){
                                        TC_Direct_Val2 = 0;
                                        TC_Direct_Val2 = 99999;
                                    }else{
                                        TC_Direct_Val2 = 0;
                                        TC_Direct_Val2 = (TP_Val2[TP_Num] * 10) + CNT3;
                                    }
                                break;

                                case 3://ETHER32bit 整数値
                                    TP_Num = CNV_HEX(PRG_COM[Program_No, 23]) << 8;
                                    TP_Num = TP_Num + ((CNV_HEX(PRG_COM[Program_No, 24])) << 4);
                                    TP_Num = TP_Num + CNV_HEX(PRG_COM[Program_No, 25]);
                                    TP_Num--;
                                    TP_Num2 = TP_Num;
                                    TC_Direct_Val2 = 0;
                                    TC_Direct_Val2 = Ether_Val1[TP_Num];
                                break;

                                case 4://ETHER浮動小数点
                                    TP_Num = CNV_HEX(PRG_COM[Program_No, 23]) << 8;
                                    TP_Num = TP_Num + ((CNV_HEX(PRG_COM[Program_No, 24])) << 4);
                                    TP_Num = TP_Num + CNV_HEX(PRG_COM[Program_No, 25]);
                                    TP_Num--;
                                    TP_Num2 = TP_Num;
                                    CNT3 = Ether_Val3[TP_Num] / 10000;
                                    if (Ether_Val2[TP_Num] >= 10000){
                                        TC_Direct_Val2 = 0;
                                        TC_Direct_Val2 = 99999;
                                    }else{
                                        TC_Direct_Val2 = 0;
                                        TC_Direct_Val2 = (Ether_Val2[TP_Num] * 10) + CNT3;
                                    }
                                break;
                            }
                            if (CNV_HEX(PRG_COM[Program_No ,1]) == 8){Pre_Val_IS = Func_TIM[TCS_ID_No];}
                            else if (CNV_HEX(PRG_COM[Program_No ,1]) == 9){Pre_Val_IS = Func_CNT[TCS_ID_No];}

                            // All five first-operand sources end in this same call. They differ
                            // only in how TC_Direct_Val1 was filled.
                            Inequality_Sign(TC_Direct_Val1,TC_Direct_Val2,Ine_sign1,Ine_sign2,Pre_Val_IS,0,0,0);
                            break;
                    }
                } else if (( Num_Con_Ena == 0) && (IS_ON_FLAG == 1)){
                    // Reached for a disabled timer or counter whose bit from the first step is 1.
                    // With the bit 0 nothing happens. A Num_Con_Ena other than 0 or 1 does neither
                    // the comparison nor this call.
                    IS_check_NO();
                }

                break;
            case 10:
                // Code 10 has two forms, chosen by the raw character in column 44, which is
                // compared as '1' or '2' rather than through CNV_HEX. Form '1' compares numbers
                // with a serial channel's present value, and form '2' compares through
                // Serial_Char_jude. Any other character in column 44 makes the row do nothing.
                if( PRG_COM[Program_No, 44] == '1' ){
                    TCS_ID_No = 0;
                    // The channel number is four hex digits in columns 2 to 5, one-based and made
                    // zero-based after the loop, just like the timer number; '0','0','0','2'
                    // selects index 1. It indexes RS232_Enable, RS232C_Sign, Serial_Scan,
                    // Serial_Next, RS232_Integer and RS232_Decimal.
                    for (r = 2; r < 6; r++){
                        TCS_ID_No = TCS_ID_No << 4;
                        TCS_ID_No = TCS_ID_No + CNV_HEX(PRG_COM[Program_No, r]);
                    }
                    TCS_ID_No--;
                    // A comparison needs an enabled channel. When the channel is not enabled, the
                    // branch after this block calls IS_check_NO if the enable value or the
                    // channel's RS232C_Sign is 0 and IS_ON_FLAG is 1.
                    if (RS232_Enable[TCS_ID_No] == 1){
                        // RS232C_Sign must be 1 or 2, and its value is copied into
                        // Ser_Plus_Minus_Result below. Any other value leads to IS_check_NO only
                        // when RS232_ErrFlag is 2, RS232_NOW is this channel, the scan condition
                        // below holds and IS_ON_FLAG is 1.
                        if ((RS232C_Sign[TCS_ID_No] == 1) || RS232C_Sign[TCS_ID_No] == 2){
                            // The comparison runs when the channel's Serial_Scan is 1, or when its
                            // Serial_Next is 1 and PRG_OFF1_ID for this row is 20. The first two
                            // index by channel, PRG_OFF1_ID by Program_No. If neither holds,
                            // nothing happens, not even IS_check_NO.
                            if ((Serial_Scan[TCS_ID_No] == 1) || ((Serial_Next[TCS_ID_No] == 1) && (PRG_OFF1_ID[Program_No] == 20))){
                                // Columns 6 and 24 hold the sign digits of the two operands. The
                                // floating branches below replace them with TP_Val_sign or
                                // Ether_Val_sign at the decoded index; the written and
                                // integer-table branches keep these column values.
                                Ser_Plus_Minus1 = CNV_HEX(PRG_COM[Program_No, 6]);
                                Ser_Plus_Minus2 = CNV_HEX(PRG_COM[Program_No, 24]);
                                Ser_Plus_Minus_Result = RS232C_Sign[TCS_ID_No];

                                // Columns 22 and 23 hold the two comparison sign codes, in the
                                // place that columns 15 and 16 have in the timer form.
                                Ser_Ine_sign1 = CNV_HEX(PRG_COM[Program_No, 22]);
                                Ser_Ine_sign2 = CNV_HEX(PRG_COM[Program_No, 23]);
                                // An integer operand has no fraction, so neither fraction keeps
                                // the value of an earlier line.
                                Ser_Direct_Few_Val1 = 0;
                                Ser_Direct_Few_Val2 = 0;

                                // Column 18 chooses the first operand: 0 for digits written in the
                                // row, 1 to 4 for a table entry indexed by columns 19 to 21. Cases
                                // 2 and 4 also supply a sign and a fraction. Any other digit skips
                                // Inequality_Sign entirely for this row.
                                switch (CNV_HEX(PRG_COM[Program_No, 18])){
                                    case 0://一般値
                                        // A written first operand has an integer part in columns 7
                                        // to 11 and a fraction part in columns 12 to 16. Each part
                                        // is five hex digits, built by shift and add.
                                        // '0','0','0','0','C' with '0','1','3','8','8' gives 12
                                        // and 0x1388 = 5000.
                                        Ser_Direct_Int_Val1 = 0;
                                        for (r = 7; r < 12; r++){
                                            Ser_Direct_Int_Val1 = Ser_Direct_Int_Val1 << 4;
                                            Ser_Direct_Int_Val1 = Ser_Direct_Int_Val1 + CNV_HEX(PRG_COM[Program_No, r]);
                                        }
                                        Ser_Direct_Few_Val1 = 0;
                                        for (r = 12; r < 17; r++){
                                            Ser_Direct_Few_Val1 = Ser_Direct_Few_Val1 << 4;
                                            Ser_Direct_Few_Val1 = Ser_Direct_Few_Val1 + CNV_HEX(PRG_COM[Program_No, r]);
                                        }

                                        // Column 36 chooses the second operand in the same way:
                                        // written digits in columns 25 to 29 and 30 to 34, or a
                                        // table index in columns 37 to 39. Any other digit leaves
                                        // Ser_Direct_Int_Val2 as an earlier row set it, with its
                                        // fraction 0, and the call below still runs.
                                        switch (CNV_HEX(PRG_COM[Program_No, 36])){
                                            case 0://一般値
                                                Ser_Direct_Int_Val2 = 0;
                                                // Integer part from columns 25 to 29, then fraction
                                                // from columns 30 to 34, built exactly as for the
                                                // first operand.
                                                for (r = 25; r < 30; r++){
                                                    Ser_Direct_Int_Val2 = Ser_Direct_Int_Val2 << 4;
                                                    Ser_Direct_Int_Val2 = Ser_Direct_Int_Val2 + CNV_HEX(PRG_COM[Program_No, r]);
                                                }
                                                Ser_Direct_Few_Val2 = 0;
                                                for (r = 30; r < 35; r++){
                                                    Ser_Direct_Few_Val2 = Ser_Direct_Few_Val2 << 4;
                                                    Ser_Direct_Few_Val2 = Ser_Direct_Few_Val2 + CNV_HEX(PRG_COM[Program_No, r]);
                                                }
                                                break;
                                            case 1://TP32bit整数値
                                                // The index digits are columns 37 to 39, weighted
                                                // 256, 16 and 1, then made zero-based. A TP integer
                                                // has no fraction or sign of its own, so the
                                                // fraction stays 0 and Ser_Plus_Minus2 keeps the
                                                // column 24 digit.
                                                TP_Num = CNV_HEX(PRG_COM[Program_No, 37]) << 8;
                                                TP_Num = TP_Num + ((CNV_HEX(PRG_COM[Program_No, 38])) << 4);
                                                TP_Num = TP_Num + ((CNV_HEX(PRG_COM[Program_No, 39])));
                                                TP_Num--;
                                                // In this serial form each table branch records its
                                                // index, TP_Num1 for the first operand and TP_Num2
                                                // for the second, TP and Ether alike.
                                                TP_Num2 = TP_Num;
                                                Ser_Direct_Int_Val2 = 0;
                                                Ser_Direct_Int_Val2 = TP_Val1[TP_Num];
                                                break;
                                            case 2://TP浮動小数点
                                                TP_Num = CNV_HEX(PRG_COM[Program_No, 37]) << 8;
                                                TP_Num = TP_Num + ((CNV_HEX(PRG_COM[Program_No, 38])) << 4);
                                                TP_Num = TP_Num + ((CNV_HEX(PRG_COM[Program_No, 39])));
                                                TP_Num = TP_Num - 1;
                                                TP_Num2 = TP_Num;
                                                // The floating form is passed as three separate
                                                // parts: sign from TP_Val_sign, integer from TP_Val2
                                                // and fraction from TP_Val3. It is not folded into
                                                // one number as in the timer form, so no 99999 cap
                                                // applies here.
                                                Ser_Plus_Minus2 = TP_Val_sign[TP_Num];
                                                Ser_Direct_Int_Val2 = 0;
                                                Ser_Direct_Int_Val2 = TP_Val2[TP_Num];
                                                Ser_Direct_Few_Val2 = 0;
                                                Ser_Direct_Few_Val2 = TP_Val3[TP_Num];
                                                break;
                                            case 3://ETHER32bit整数値
                                                TP_Num = CNV_HEX(PRG_COM[Program_No, 37]) << 8;
                                                TP_Num = TP_Num + ((CNV_HEX(PRG_COM[Program_No, 38])) << 4);
                                                TP_Num = TP_Num + ((CNV_HEX(PRG_COM[Program_No, 39])));
                                                TP_Num--;
                                                TP_Num2 = TP_Num;
                                                Ser_Direct_Int_Val2 = 0;
                                                // Ether integer operand: Ether_Val1 at the index,
                                                // again with no fraction and the column 24 sign
                                                // digit.
                                                Ser_Direct_Int_Val2 = Ether_Val1[TP_Num];
                                                break;
                                            case 4://ETHER浮動小数点
                                                TP_Num = CNV_HEX(PRG_COM[Program_No, 37]) << 8;
                                                TP_Num = TP_Num + ((CNV_HEX(PRG_COM[Program_No, 38])) << 4);
                                                TP_Num = TP_Num + ((CNV_HEX(PRG_COM[Program_No, 39])));
                                                TP_Num = TP_Num - 1;
                                                TP_Num2 = TP_Num;
                                                // Ether floating operand: sign, integer and fraction
                                                // come from Ether_Val_sign, Ether_Val2 and
                                                // Ether_Val3 at the index, without folding or cap.
                                                Ser_Plus_Minus2 = Ether_Val_sign[TP_Num];
                                                Ser_Direct_Int_Val2 = 0;
                                                Ser_Direct_Int_Val2 = Ether_Val2[TP_Num];
                                                Ser_Direct_Few_Val2 = 0;
                                                Ser_Direct_Few_Val2 = Ether_Val3[TP_Num];
                                                break;
                                        }
                                        // The present value is the channel's RS232_Integer and
                                        // RS232_Decimal pair. It is passed with the integer and
                                        // fraction parts of both operands and the two sign codes.
                                        // Ser_Plus_Minus1, Ser_Plus_Minus2 and
                                        // Ser_Plus_Minus_Result are not arguments; they are set as
                                        // fields before this call.
                                        Inequality_Sign(Ser_Direct_Int_Val1, Ser_Direct_Int_Val2, Ser_Ine_sign1, Ser_Ine_sign2, RS232_Integer[TCS_ID_No], RS232_Decimal[TCS_ID_No], Ser_Direct_Few_Val1, Ser_Direct_Few_Val2);
                                        break;
                                    case 1://TP32bit
                                        // Case 1 takes the first operand from TP_Val1 at the index
                                        // in columns 19 to 21; '0','1','0' gives 16 and index 15.
                                        // Its fraction stays at the 0 set before the switch, and
                                        // its sign stays the column 6 digit.
                                        TP_Num = CNV_HEX(PRG_COM[Program_No, 19]) << 8;
                                        TP_Num = TP_Num + ((CNV_HEX(PRG_COM[Program_No, 20])) << 4);
                                        TP_Num = TP_Num + CNV_HEX(PRG_COM[Program_No, 21]);
                                        TP_Num = TP_Num - 1;
                                        TP_Num1 = TP_Num;
                                        Ser_Direct_Int_Val1 = 0;
                                        Ser_Direct_Int_Val1 = TP_Val1[TP_Num];

                                        // This second-operand switch repeats the one under case 0
                                        // column for column; only the first operand differs.
                                        switch (CNV_HEX(PRG_COM[Program_No, 36])){
                                            case 0://一般値
                                                Ser_Direct_Int_Val2 = 0;
                                                for (r = 25; r < 30; r++){
                                                    Ser_Direct_Int_Val2 = Ser_Direct_Int_Val2 << 4;
                                                    Ser_Direct_Int_Val2 = Ser_Direct_Int_Val2 + CNV_HEX(PRG_COM[Program_No, r]);
                                                }
                                                Ser_Direct_Few_Val2 = 0;
                                                for (r = 30; r < 35; r++){
                                                    Ser_Direct_Few_Val2 = Ser_Direct_Few_Val2 << 4;
                                                    Ser_Direct_Few_Val2 = Ser_Direct_Few_Val2 + CNV_HEX(PRG_COM[Program_No, r]);
                                                }

                                                break;
                                            case 1://TP32bit
                                                TP_Num = CNV_HEX(PRG_COM[Program_No, 37]) << 8;
                                                TP_Num = TP_Num + ((CNV_HEX(PRG_COM[Program_No, 38])) << 4);
                                                TP_Num = TP_Num + ((CNV_HEX(PRG_COM[Program_No, 39])));
                                                TP_Num = TP_Num - 1;
                                                TP_Num2 = TP_Num;
                                                Ser_Direct_Int_Val2 = 0;
                                                Ser_Direct_Int_Val2 = TP_Val1[TP_Num];
                                                break;
                                            case 2://TP浮動小数点
                                                TP_Num = CNV_HEX(PRG_COM[Program_No, 37]) << 8;
                                                TP_Num = TP_Num + ((CNV_HEX(PRG_COM[Program_No, 38])) << 4);
                                                TP_Num = TP_Num + ((CNV_HEX(PRG_COM[Program_No, 39])));
                                                TP_Num = TP_Num - 1;
                                                TP_Num2 = TP_Num;
                                                Ser_Plus_Minus2 = TP_Val_sign[TP_Num];
                                                Ser_Direct_Int_Val2 = 0;
                                                Ser_Direct_Int_Val2 = TP_Val2[TP_Num];
                                                Ser_Direct_Few_Val2 = 0;
                                                Ser_Direct_Few_Val2 = TP_Val3[TP_Num];
                                                break;
                                            case 3://ETHER32bit
                                                TP_Num = CNV_HEX(PRG_COM[Program_No, 37]) << 8;
                                                TP_Num = TP_Num + ((CNV_HEX(PRG_COM[Program_No, 38])) << 4);
                                                TP_Num = TP_Num + ((CNV_HEX(PRG_COM[Program_No, 39])));
                                                TP_Num = TP_Num - 1;
                                                TP_Num2 = TP_Num;
                                                Ser_Direct_Int_Val2 = 0;
                                                Ser_Direct_Int_Val2 = Ether_Val1[TP_Num];
                                                break;
                                            case 4://ETHER浮動小数点
                                                TP_Num = CNV_HEX(PRG_COM[Program_No, 37]) << 8;
                                                TP_Num = TP_Num + ((CNV_HEX(PRG_COM[Program_No, 38])) << 4);
                                                TP_Num = TP_Num + ((CNV_HEX(PRG_COM[Program_No, 39])));
                                                TP_Num = TP_Num - 1;
                                                TP_Num2 = TP_Num;
                                                Ser_Plus_Minus2 = Ether_Val_sign[TP_Num];
                                                Ser_Direct_Int_Val2 = 0;
                                                Ser_Direct_Int_Val2 = Ether_Val2[TP_Num];
                                                Ser_Direct_Few_Val2 = 0;
                                                Ser_Direct_Few_Val2 = Ether_Val3[TP_Num];
                                                break;
                                        }
                                        // Same comparison call as for a written first operand, now
                                        // with a TP integer on the left.
                                        Inequality_Sign(Ser_Direct_Int_Val1, Ser_Direct_Int_Val2, Ser_Ine_sign1, Ser_Ine_sign2, RS232_Integer[TCS_ID_No], RS232_Decimal[TCS_ID_No], Ser_Direct_Few_Val1, Ser_Direct_Few_Val2);
                                        break;
                                    case 2://TP浮動小数点
                                        // Case 2 takes a TP floating first operand. The index from
                                        // columns 19 to 21 is kept in TP_Num1, and TP_Val_sign
                                        // replaces the column 6 sign.
                                        TP_Num = CNV_HEX(PRG_COM[Program_No, 19]) << 8;
                                        TP_Num = TP_Num + ((CNV_HEX(PRG_COM[Program_No, 20])) << 4);
                                        TP_Num = TP_Num + CNV_HEX(PRG_COM[Program_No, 21]);
                                        TP_Num = TP_Num - 1;
                                        TP_Num1 = TP_Num;
                                        Ser_Plus_Minus1 = TP_Val_sign[TP_Num];
                                        Ser_Direct_Int_Val1 = 0;
                                        Ser_Direct_Int_Val1 = TP_Val2[TP_Num];
                                        Ser_Direct_Few_Val1 = 0;
                                        Ser_Direct_Few_Val1 = TP_Val3[TP_Num];

                                        // The second operand is again chosen by column 36, this
                                        // time paired with a signed first operand that carries its
                                        // own fraction.
                                        switch (CNV_HEX(PRG_COM[Program_No, 36])){
                                            case 0://一般値
                                                Ser_Direct_Int_Val2 = 0;
                                                for (r = 25; r < 30; r++){
                                                    Ser_Direct_Int_Val2 = Ser_Direct_Int_Val2 << 4;
                                                    Ser_Direct_Int_Val2 = Ser_Direct_Int_Val2 + CNV_HEX(PRG_COM[Program_No, r]);
                                                }
                                                Ser_Direct_Few_Val2 = 0;
                                                for (r = 30; r < 35; r++){
                                                    Ser_Direct_Few_Val2 = Ser_Direct_Few_Val2 << 4;
                                                    Ser_Direct_Few_Val2 = Ser_Direct_Few_Val2 + CNV_HEX(PRG_COM[Program_No, r]);
                                                }
                                                break;
                                            case 1://TP32bit
                                                TP_Num = CNV_HEX(PRG_COM[Program_No, 37]) << 8;
                                                TP_Num = TP_Num + ((CNV_HEX(PRG_COM[Program_No, 38])) << 4);
                                                TP_Num = TP_Num + ((CNV_HEX(PRG_COM[Program_No, 39])));
                                                TP_Num = TP_Num - 1;
                                                TP_Num2 = TP_Num;
                                                Ser_Direct_Int_Val2 = 0;
                                                Ser_Direct_Int_Val2 = TP_Val1[TP_Num];
                                                break;
                                            case 2://TP浮動小数点
                                                TP_Num = CNV_HEX(PRG_COM[Program_No, 37]) << 8;
                                                TP_Num = TP_Num + ((CNV_HEX(PRG_COM[Program_No, 38])) << 4);
                                                TP_Num = TP_Num + ((CNV_HEX(PRG_COM[Program_No, 39])));
                                                TP_Num = TP_Num - 1;
                                                TP_Num2 = TP_Num;
                                                Ser_Plus_Minus2 = TP_Val_sign[TP_Num];
                                                Ser_Direct_Int_Val2 = 0;
                                                Ser_Direct_Int_Val2 = TP_Val2[TP_Num];
                                                Ser_Direct_Few_Val2 = 0;
                                                Ser_Direct_Few_Val2 = TP_Val3[TP_Num];
                                                break;
                                            case 3://ETHER32bit
                                                TP_Num = CNV_HEX(PRG_COM[Program_No, 37]) << 8;
                                                TP_Num = TP_Num + ((CNV_HEX(PRG_COM[Program_No, 38])) << 4);
                                                TP_Num = TP_Num + ((CNV_HEX(PRG_COM[Program_No, 39])));
                                                TP_Num = TP_Num - 1;
                                                TP_Num2 = TP_Num;
                                                Ser_Direct_Int_Val2 = 0;
                                                Ser_Direct_Int_Val2 = Ether_Val1[TP_Num];
                                                break;
                                            case 4://ETHER浮動小数点
                                                TP_Num = CNV_HEX(PRG_COM[Program_No, 37]) << 8;
                                                TP_Num = TP_Num + ((CNV_HEX(PRG_COM[Program_No, 38])) << 4);
                                                TP_Num = TP_Num + ((CNV_HEX(PRG_COM[Program_No, 39])));
                                                TP_Num = TP_Num - 1;
                                                TP_Num2 = TP_Num;
                                                Ser_Plus_Minus2 = Ether_Val_sign[TP_Num];
                                                Ser_Direct_Int_Val2 = 0;
                                                Ser_Direct_Int_Val2 = Ether_Val2[TP_Num];
                                                Ser_Direct_Few_Val2 = 0;
                                                Ser_Direct_Few_Val2 = Ether_Val3[TP_Num];
                                                break;
                                        }
                                        Inequality_Sign(Ser_Direct_Int_Val1, Ser_Direct_Int_Val2, Ser_Ine_sign1, Ser_Ine_sign2, RS232_Integer[TCS_ID_No], RS232_Decimal[TCS_ID_No], Ser_Direct_Few_Val1, Ser_Direct_Few_Val2);
                                        break;
                                    case 3://ETHER32bit
                                        // Case 3 takes Ether_Val1 at the index in columns 19 to 21
                                        // and keeps the index in TP_Num1. The fraction stays 0 and
                                        // the column 6 sign is kept.
                                        TP_Num = CNV_HEX(PRG_COM[Program_No, 19]) << 8;
                                        TP_Num = TP_Num + ((CNV_HEX(PRG_COM[Program_No, 20])) << 4);
                                        TP_Num = TP_Num + CNV_HEX(PRG_COM[Program_No, 21]);
                                        TP_Num = TP_Num - 1;
                                        TP_Num1 = TP_Num;
                                        Ser_Direct_Int_Val1 = 0;
                                        Ser_Direct_Int_Val1 = Ether_Val1[TP_Num];

                                        switch (CNV_HEX(PRG_COM[Program_No, 36])){
                                            case 0://一般値
                                                Ser_Direct_Int_Val2 = 0;
                                                for (r = 25; r < 30; r++){
                                                    Ser_Direct_Int_Val2 = Ser_Direct_Int_Val2 << 4;
                                                    Ser_Direct_Int_Val2 = Ser_Direct_Int_Val2 + CNV_HEX(PRG_COM[Program_No, r]);
                                                }
                                                Ser_Direct_Few_Val2 = 0;
                                                for (r = 30; r < 35; r++){
                                                    Ser_Direct_Few_Val2 = Ser_Direct_Few_Val2 << 4;
                                                    Ser_Direct_Few_Val2 = Ser_Direct_Few_Val2 + CNV_HEX(PRG_COM[Program_No, r]);
                                                }
                                                break;
                                            case 1://TP32bit
                                                TP_Num = CNV_HEX(PRG_COM[Program_No, 37]) << 8;
                                                TP_Num = TP_Num + ((CNV_HEX(PRG_COM[Program_No, 38])) << 4);
                                                TP_Num = TP_Num + ((CNV_HEX(PRG_COM[Program_No, 39])));
                                                TP_Num = TP_Num - 1;
                                                TP_Num2 = TP_Num;
                                                Ser_Direct_Int_Val2 = 0;
                                                Ser_Direct_Int_Val2 = TP_Val1[TP_Num];
                                                break;
                                            case 2://TP浮動小数点
                                                TP_Num = CNV_HEX(PRG_COM[Program_No, 37]) << 8;
                                                TP_Num = TP_Num + ((CNV_HEX(PRG_COM[Program_No, 38])) << 4);
                                                TP_Num = TP_Num + ((CNV_HEX(PRG_COM[Program_No, 39])));
                                                TP_Num = TP_Num - 1;
                                                TP_Num2 = TP_Num;
                                                Ser_Plus_Minus2 = TP_Val_sign[TP_Num];
                                                Ser_Direct_Int_Val2 = 0;
                                                Ser_Direct_Int_Val2 = TP_Val2[TP_Num];
                                                Ser_Direct_Few_Val2 = 0;
                                                Ser_Direct_Few_Val2 = TP_Val3[TP_Num];
                                                break;
                                            case 3://ETHER32bit
                                                TP_Num = CNV_HEX(PRG_COM[Program_No, 37]) << 8;
                                                TP_Num = TP_Num + ((CNV_HEX(PRG_COM[Program_No, 38])) << 4);
                                                TP_Num = TP_Num + ((CNV_HEX(PRG_COM[Program_No, 39])));
                                                TP_Num = TP_Num - 1;
                                                TP_Num2 = TP_Num;
                                                Ser_Direct_Int_Val2 = 0;
                                                Ser_Direct_Int_Val2 = Ether_Val1[TP_Num];
                                                break;
                                            case 4://ETHER浮動小数点
                                                TP_Num = CNV_HEX(PRG_COM[Program_No, 37]) << 8;
                                                TP_Num = TP_Num + ((CNV_HEX(PRG_COM[Program_No, 38])) << 4);
                                                TP_Num = TP_Num + ((CNV_HEX(PRG_COM[Program_No, 39])));
                                                TP_Num = TP_Num - 1;
                                                TP_Num2 = TP_Num;
                                                Ser_Plus_Minus2 = Ether_Val_sign[TP_Num];
                                                Ser_Direct_Int_Val2 = 0;
                                                Ser_Direct_Int_Val2 = Ether_Val2[TP_Num];
                                                Ser_Direct_Few_Val2 = 0;
                                                Ser_Direct_Few_Val2 = Ether_Val3[TP_Num];
                                                break;
                                        }
                                        Inequality_Sign(Ser_Direct_Int_Val1, Ser_Direct_Int_Val2, Ser_Ine_sign1, Ser_Ine_sign2, RS232_Integer[TCS_ID_No], RS232_Decimal[TCS_ID_No], Ser_Direct_Few_Val1, Ser_Direct_Few_Val2);
                                        break;
                                    case 4://ETHER浮動小数点
                                        // Case 4 takes an Ether floating first operand.
                                        // Ether_Val_sign replaces the column 6 sign, and
                                        // Ether_Val2 and Ether_Val3 give its integer and fraction.
                                        TP_Num = CNV_HEX(PRG_COM[Program_No, 19]) << 8;
                                        TP_Num = TP_Num + ((CNV_HEX(PRG_COM[Program_No, 20])) << 4);
                                        TP_Num = TP_Num + CNV_HEX(PRG_COM[Program_No, 21]);
                                        TP_Num = TP_Num - 1;
                                        TP_Num1 = TP_Num;
                                        Ser_Plus_Minus1 = Ether_Val_sign[TP_Num];
                                        Ser_Direct_Int_Val1 = 0;
                                        Ser_Direct_Int_Val1 = Ether_Val2[TP_Num];
                                        Ser_Direct_Few_Val1 = 0;
                                        Ser_Direct_Few_Val1 = Ether_Val3[TP_Num];

                                        switch (CNV_HEX(PRG_COM[Program_No, 36])){
                                            case 0://一般値
                                                Ser_Direct_Int_Val2 = 0;
                                                for (r = 25; r < 30; r++){
                                                    Ser_Direct_Int_Val2 = Ser_Direct_Int_Val2 << 4;
                                                    Ser_Direct_Int_Val2 = Ser_Direct_Int_Val2 + CNV_HEX(PRG_COM[Program_No, r]);
                                                }
                                                Ser_Direct_Few_Val2 = 0;
                                                for (r = 30; r < 35; r++){
                                                    Ser_Direct_Few_Val2 = Ser_Direct_Few_Val2 << 4;
                                                    Ser_Direct_Few_Val2 = Ser_Direct_Few_Val2 + CNV_HEX(PRG_COM[Program_No, r]);
                                                }
                                                break;
                                            case 1://TP32bit
                                                TP_Num = CNV_HEX(PRG_COM[Program_No, 37]) << 8;
                                                TP_Num = TP_Num + ((CNV_HEX(PRG_COM[Program_No, 38])) << 4);
                                                TP_Num = TP_Num + ((CNV_HEX(PRG_COM[Program_No, 39])));
                                                TP_Num = TP_Num - 1;
                                                TP_Num2 = TP_Num;

                                                Ser_Direct_Int_Val2 = 0;
                                                Ser_Direct_Int_Val2 = TP_Val1[TP_Num];
                                                break;
                                            case 2://TP浮動小数点
                                                TP_Num = CNV_HEX(PRG_COM[Program_No, 37]) << 8;
                                                TP_Num = TP_Num + ((CNV_HEX(PRG_COM[Program_No, 38])) << 4);
                                                TP_Num = TP_Num + ((CNV_HEX(PRG_COM[Program_No, 39])));
                                                TP_Num = TP_Num - 1;
                                                TP_Num2 = TP_Num;

                                                Ser_Plus_Minus2 = TP_Val_sign[TP_Num];
                                                Ser_Direct_Int_Val2 = 0;
                                                Ser_Direct_Int_Val2 = TP_Val2[TP_Num];
                                                Ser_Direct_Few_Val2 = 0;
                                                Ser_Direct_Few_Val2 = TP_Val3[TP_Num];
                                                break;
                                            case 3://ETHER32bit
                                                TP_Num = CNV_HEX(PRG_COM[Program_No, 37]) << 8;
                                                TP_Num = TP_Num + ((CNV_HEX(PRG_COM[Program_No, 38])) << 4);
                                                TP_Num = TP_Num + ((CNV_HEX(PRG_COM[Program_No, 39])));
                                                TP_Num = TP_Num - 1;
                                                TP_Num2 = TP_Num;

                                                Ser_Direct_Int_Val2 = 0;
                                                Ser_Direct_Int_Val2 = Ether_Val1[TP_Num];
                                                break;
                                            case 4://ETHER浮動小数点
                                                TP_Num = CNV_HEX(PRG_COM[Program_No, 37]) << 8;
                                                TP_Num = TP_Num + ((CNV_HEX(PRG_COM[Program_No, 38])) << 4);
                                                TP_Num = TP_Num + ((CNV_HEX(PRG_COM[Program_No, 39])));
                                                TP_Num = TP_Num - 1;
                                                TP_Num2 = TP_Num;

                                                Ser_Plus_Minus2 = Ether_Val_sign[TP_Num];
                                                Ser_Direct_Int_Val2 = 0;
                                                Ser_Direct_Int_Val2 = Ether_Val2[TP_Num];
                                                Ser_Direct_Few_Val2 = 0;
                                                Ser_Direct_Few_Val2 = Ether_Val3[TP_Num];
                                                break;
                                        }
                                        // Last of the five comparison calls of this form; each
                                        // passes the same channel present value.
                                        Inequality_Sign(Ser_Direct_Int_Val1, Ser_Direct_Int_Val2, Ser_Ine_sign1, Ser_Ine_sign2, RS232_Integer[TCS_ID_No], RS232_Decimal[TCS_ID_No], Ser_Direct_Few_Val1, Ser_Direct_Few_Val2);
                                        break;
                                }
                            }
                        }else if ((RS232_ErrFlag == 2) && ((RS232_NOW == TCS_ID_No) && ((Serial_Scan[TCS_ID_No] == 1) || ((Serial_Next[TCS_ID_No] == 1) && (PRG_OFF1_ID[Program_No] == 20)))) && (IS_ON_FLAG == 1)){IS_check_NO();}
                    }else if (((RS232_Enable[TCS_ID_No] == 0) || (RS232C_Sign[TCS_ID_No] == 0)) && (IS_ON_FLAG == 1)){ IS_check_NO();}
                }else if (PRG_COM[Program_No ,44] == '2'){
                    // Form '2' reads its channel number from columns 20 to 23, not 2 to 5, into
                    // Ser_Setting_No, made zero-based after the loop. In this form, columns 2 to 5
                    // carry the first written operand instead.
                    Ser_Setting_No = 0;
                    for (r = 20; r < 24; r++){
                        Ser_Setting_No = Ser_Setting_No << 4;
                        Ser_Setting_No = Ser_Setting_No + CNV_HEX(PRG_COM[Program_No, r]);
                    }
                    Ser_Setting_No--;
                    // This form needs RS232_Nume to be 0 and the channel's Serial_Scan or
                    // Serial_Next to be 1. When these gates fail nothing happens; unlike form '1',
                    // no path here calls IS_check_NO.
                    if (((RS232_Nume == 0) && (Serial_Scan[Ser_Setting_No] == 1)) || ((RS232_Nume == 0) && (Serial_Next[Ser_Setting_No] == 1))){
                        // Column 19 goes to Bar_Match and column 10 to Bar_Connection. Each is one
                        // hex digit, and both are handed unchanged to Serial_Char_jude.
                        Bar_Match = CNV_HEX(PRG_COM[Program_No, 19]);
                        Bar_Connection = CNV_HEX(PRG_COM[Program_No, 10]);

                        // The second gate needs an enabled channel that matches RS232_NOW, plus a
                        // scan condition. Since RS232_NOW equals Ser_Setting_No here,
                        // Serial_Scan[RS232_NOW] and Serial_Scan[Ser_Setting_No] are the same
                        // entry, and the Serial_Next part also needs a PRG_OFF1_ID of 20.
                        if ((RS232_Enable[Ser_Setting_No] == 1) && ((RS232_NOW == Ser_Setting_No) && ((Serial_Scan[RS232_NOW] == 1) || (Serial_Scan[Ser_Setting_No] == 1) || ((Serial_Next[Ser_Setting_No] == 1) && (PRG_OFF1_ID[Program_No] == 20))))){
                            // Column 6 chooses the first operand: 0 for four digits in columns 2
                            // to 5, 1 for TP_Val1 and 3 for Ether_Val1 at the index in columns 7
                            // to 9. There is no case 2, and case 4 does nothing, so both skip
                            // Serial_Char_jude.
                            switch (CNV_HEX(PRG_COM[Program_No, 6] )){
                                case 0://直接数値
                                    Bar_Direct_Val1 = 0;
                                    // Only four digits here, so the written operand ranges from 0
                                    // to 0xFFFF = 65535; '0','1','F','4' gives 500.
                                    for (r = 2; r < 6; r++){
                                        Bar_Direct_Val1 = Bar_Direct_Val1 << 4;
                                        Bar_Direct_Val1 = Bar_Direct_Val1 + CNV_HEX(PRG_COM[Program_No, r]);
                                    }

                                    // Column 15 chooses the second operand: 0 for four digits in
                                    // columns 11 to 14, 1 or 3 for a table entry indexed by
                                    // columns 16 to 18. For 4, or a digit with no case such as 2,
                                    // Bar_Direct_Val2 keeps its earlier value and Serial_Char_jude
                                    // is still called with it.
                                    switch (CNV_HEX(PRG_COM[Program_No, 15])){
                                        case 0://直接数値
                                            Bar_Direct_Val2 = 0;
                                            for (r = 11; r < 15; r++){
                                                Bar_Direct_Val2 = Bar_Direct_Val2 << 4;
                                                Bar_Direct_Val2 = Bar_Direct_Val2 + CNV_HEX(PRG_COM[Program_No, r]);
                                            }
                                            break;
                                        case 1://TP32bit
                                            TP_Num = CNV_HEX(PRG_COM[Program_No, 16]) << 8;
                                            TP_Num = TP_Num + ((CNV_HEX(PRG_COM[Program_No, 17])) << 4);
                                            TP_Num = TP_Num + ((CNV_HEX(PRG_COM[Program_No, 18])));
                                            TP_Num = TP_Num - 1;
                                            TP_Num2 = TP_Num;
                                            Bar_Direct_Val2 = TP_Val1[TP_Num];
                                            break;
                                        case 3://Ether32bit
                                            TP_Num = CNV_HEX(PRG_COM[Program_No, 16]) << 8;
                                            TP_Num = TP_Num + ((CNV_HEX(PRG_COM[Program_No, 17])) << 4);
                                            TP_Num = TP_Num + ((CNV_HEX(PRG_COM[Program_No, 18])));
                                            TP_Num = TP_Num - 1;
                                            TP_Num2 = TP_Num;
                                            Bar_Direct_Val2 = Ether_Val1[TP_Num];
                                            break;

                                        case 4://TP/Ether浮動小数点
                                            break;
                                    }
                                    // Serial_Char_jude receives the two operands and the two
                                    // settings; this form passes no sign, fraction or present
                                    // value.
                                    Serial_Char_jude(Bar_Direct_Val1,Bar_Direct_Val2,Bar_Connection,Bar_Match);
                                    break;
                                case 1://TP32bit
                                    // Case 1 takes TP_Val1 at the index in columns 7 to 9 and
                                    // keeps it in TP_Num1; '0','0','1' selects the first entry.
                                    TP_Num = CNV_HEX(PRG_COM[Program_No, 7]) << 8;
                                    TP_Num = TP_Num + ((CNV_HEX(PRG_COM[Program_No, 8])) << 4);
                                    TP_Num = TP_Num + ((CNV_HEX(PRG_COM[Program_No, 9])));
                                    TP_Num = TP_Num - 1;
                                    TP_Num1 = TP_Num;
                                    Bar_Direct_Val1 = TP_Val1[TP_Num];

                                    switch (CNV_HEX(PRG_COM[Program_No, 15])){
                                        case 0://直接数値
                                            Bar_Direct_Val2 = 0;
                                            for (r = 11; r < 15; r++){
                                                Bar_Direct_Val2 = Bar_Direct_Val2 << 4;
                                                Bar_Direct_Val2 = Bar_Direct_Val2 + CNV_HEX(PRG_COM[Program_No, r]);
                                            }
                                            break;
                                        case 1://TP32bit
                                            TP_Num = CNV_HEX(PRG_COM[Program_No, 16]) << 8;
                                            TP_Num = TP_Num + ((CNV_HEX(PRG_COM[Program_No, 17])) << 4);
                                            TP_Num = TP_Num + ((CNV_HEX(PRG_COM[Program_No, 18])));
                                            TP_Num = TP_Num - 1;
                                            TP_Num2 = TP_Num;
                                            Bar_Direct_Val2 = TP_Val1[TP_Num];
                                            break;
                                        case 3://Ether32bit
                                            TP_Num = CNV_HEX(PRG_COM[Program_No, 16]) << 8;
                                            TP_Num = TP_Num + ((CNV_HEX(PRG_COM[Program_No, 17])) << 4);
                                            TP_Num = TP_Num + ((CNV_HEX(PRG_COM[Program_No, 18])));
                                            TP_Num = TP_Num - 1;
                                            TP_Num2 = TP_Num;
                                            Bar_Direct_Val2 = Ether_Val1[TP_Num];
                                            break;

                                        case 4://TP/Ether浮動小数点
                                            break;
                                    }
                                    Serial_Char_jude(Bar_Direct_Val1,Bar_Direct_Val2,Bar_Connection,Bar_Match);
                                    break;
                                case 3://ETHER32bit
                                    // Case 3 takes Ether_Val1 at the index in columns 7 to 9, also
                                    // kept in TP_Num1.
                                    TP_Num = CNV_HEX(PRG_COM[Program_No, 7]) << 8;
                                    TP_Num = TP_Num + ((CNV_HEX(PRG_COM[Program_No, 8])) << 4);
                                    TP_Num = TP_Num + ((CNV_HEX(PRG_COM[Program_No, 9])));
                                    TP_Num = TP_Num - 1;
                                    TP_Num1 = TP_Num;
                                    Bar_Direct_Val1 = Ether_Val1[TP_Num];

                                    switch (CNV_HEX(PRG_COM[Program_No, 15])){
                                        case 0://直接数値
                                            Bar_Direct_Val2 = 0;
                                            for (r = 11; r < 15; r++){
                                                Bar_Direct_Val2 = Bar_Direct_Val2 << 4;
                                                Bar_Direct_Val2 = Bar_Direct_Val2 + CNV_HEX(PRG_COM[Program_No, r]);
                                            }
                                            break;
                                        case 1://TP32bit
                                            TP_Num = CNV_HEX(PRG_COM[Program_No, 16]) << 8;
                                            TP_Num = TP_Num + ((CNV_HEX(PRG_COM[Program_No, 17])) << 4);
                                            TP_Num = TP_Num + ((CNV_HEX(PRG_COM[Program_No, 18])));
                                            TP_Num = TP_Num - 1;
                                            TP_Num2 = TP_Num;
                                            Bar_Direct_Val2 = TP_Val1[TP_Num];
                                            break;
                                        case 3://Ether32bit
                                            TP_Num = CNV_HEX(PRG_COM[Program_No, 16]) << 8;
                                            TP_Num = TP_Num + ((CNV_HEX(PRG_COM[Program_No, 17])) << 4);
                                            TP_Num = TP_Num + ((CNV_HEX(PRG_COM[Program_No, 18])));
                                            TP_Num = TP_Num - 1;
                                            TP_Num2 = TP_Num;
                                            Bar_Direct_Val2 = Ether_Val1[TP_Num];
                                            break;

                                        case 4://TP/Ether浮動小数点
                                            break;
                                    }
                                    Serial_Char_jude(Bar_Direct_Val1,Bar_Direct_Val2,Bar_Connection,Bar_Match);
                                    break;
                                // This form does not handle a floating first operand: the case
                                // ends with no call, so such a row has no effect.
                                case 4://TP/Ether浮動小数点
                                    break;
                            }
                        }
                    }
                }
                break;
            case 13:
                // Code 13 runs only while BarCode_Scan or BarCode_next is 1. Its row layout
                // matches serial form '2': Bar_Match from column 19, Bar_Connection from column
                // 10, the first operand chosen by column 6 and the second by column 15. It has no
                // channel number, enable check or IS_check_NO path.
                if ((BarCode_Scan == 1) || (BarCode_next == 1)){
                    Bar_Match = CNV_HEX(PRG_COM[Program_No, 19]);
                    Bar_Connection = CNV_HEX(PRG_COM[Program_No, 10]);
                    // Column 6 gives 0 for four written digits in columns 2 to 5, and 1 or 3 for a
                    // table entry indexed by columns 7 to 9. A 4, 2 or any other digit skips
                    // Barcode_jude.
                    switch (CNV_HEX(PRG_COM[Program_No, 6] )){
                        case 0://直接数値
                            Bar_Direct_Val1 = 0;
                            for (r = 2; r < 6; r++){
                                Bar_Direct_Val1 = Bar_Direct_Val1 << 4;
                                Bar_Direct_Val1 = Bar_Direct_Val1 + CNV_HEX(PRG_COM[Program_No, r]);
                            }
                            // Column 15 picks the second operand as in the serial form. For 4 or
                            // an unlisted digit, Bar_Direct_Val2 keeps its earlier value and
                            // Barcode_jude still runs.
                            switch (CNV_HEX(PRG_COM[Program_No, 15])){
                                case 0://直接数値
                                    Bar_Direct_Val2 = 0;
                                    for (r = 11; r < 15; r++){
                                        Bar_Direct_Val2 = Bar_Direct_Val2 << 4;
                                        Bar_Direct_Val2 = Bar_Direct_Val2 + CNV_HEX(PRG_COM[Program_No, r]);
                                    }
                                    break;
                                case 1://TP32bit
                                    // Under this code the TP branch does not record TP_Num2; the
                                    // Ether branch just below does.
                                    TP_Num = CNV_HEX(PRG_COM[Program_No, 16]) << 8;
                                    TP_Num = TP_Num + ((CNV_HEX(PRG_COM[Program_No, 17])) << 4);
                                    TP_Num = TP_Num + ((CNV_HEX(PRG_COM[Program_No, 18])));
                                    TP_Num = TP_Num - 1;
                                    Bar_Direct_Val2 = TP_Val1[TP_Num];
                                    break;
                                case 3://Ether32bit
                                    TP_Num = CNV_HEX(PRG_COM[Program_No, 16]) << 8;
                                    TP_Num = TP_Num + ((CNV_HEX(PRG_COM[Program_No, 17])) << 4);
                                    TP_Num = TP_Num + ((CNV_HEX(PRG_COM[Program_No, 18])));
                                    TP_Num = TP_Num - 1;
                                    TP_Num2 = TP_Num;
                                    Bar_Direct_Val2 = Ether_Val1[TP_Num];
                                    break;

                                case 4://TP/Ether浮動小数点
                                    break;
                            }
                            // Barcode_jude takes the same four values, in the same order, as
                            // Serial_Char_jude does in the serial form.
                            Barcode_jude(Bar_Direct_Val1,Bar_Direct_Val2,Bar_Connection,Bar_Match);
                            break;
                        case 1://TP32bit
                            // First operand from TP_Val1 at the index in columns 7 to 9. This
                            // branch leaves TP_Num1 unchanged, while the Ether branch below
                            // records it.
                            TP_Num = CNV_HEX(PRG_COM[Program_No, 7]) << 8;
                            TP_Num = TP_Num + ((CNV_HEX(PRG_COM[Program_No, 8])) << 4);
                            TP_Num = TP_Num + ((CNV_HEX(PRG_COM[Program_No, 9])));
                            TP_Num = TP_Num - 1;
                            Bar_Direct_Val1 = TP_Val1[TP_Num];

                            switch (CNV_HEX(PRG_COM[Program_No, 15])){
                                case 0://直接数値
                                    Bar_Direct_Val2 = 0;
                                    for (r = 11; r < 15; r++){
                                        Bar_Direct_Val2 = Bar_Direct_Val2 << 4;
                                        Bar_Direct_Val2 = Bar_Direct_Val2 + CNV_HEX(PRG_COM[Program_No, r]);
                                    }
                                    break;
                                case 1://TP32bit
                                    TP_Num = CNV_HEX(PRG_COM[Program_No, 16]) << 8;
                                    TP_Num = TP_Num + ((CNV_HEX(PRG_COM[Program_No, 17])) << 4);
                                    TP_Num = TP_Num + ((CNV_HEX(PRG_COM[Program_No, 18])));
                                    TP_Num = TP_Num - 1;
                                    Bar_Direct_Val2 = TP_Val1[TP_Num];
                                    break;
                                case 3://Ether32bit
                                    TP_Num = CNV_HEX(PRG_COM[Program_No, 16]) << 8;
                                    TP_Num = TP_Num + ((CNV_HEX(PRG_COM[Program_No, 17])) << 4);
                                    TP_Num = TP_Num + ((CNV_HEX(PRG_COM[Program_No, 18])));
                                    TP_Num = TP_Num - 1;
                                    TP_Num2 = TP_Num;
                                    Bar_Direct_Val2 = Ether_Val1[TP_Num];
                                    break;

                                case 4://TP/Ether浮動小数点
                                    break;
                            }
                            Barcode_jude(Bar_Direct_Val1,Bar_Direct_Val2,Bar_Connection,Bar_Match);
                            break;
                        case 3://ETHER32bit
                            // First operand from Ether_Val1 at the index in columns 7 to 9, kept
                            // in TP_Num1. In this branch both table choices for the second operand
                            // record TP_Num2.
                            TP_Num = CNV_HEX(PRG_COM[Program_No, 7]) << 8;
                            TP_Num = TP_Num + ((CNV_HEX(PRG_COM[Program_No, 8])) << 4);
                            TP_Num = TP_Num + ((CNV_HEX(PRG_COM[Program_No, 9])));
                            TP_Num = TP_Num - 1;
                            TP_Num1 = TP_Num;
                            Bar_Direct_Val1 = Ether_Val1[TP_Num];

                            switch (CNV_HEX(PRG_COM[Program_No, 15])){
                                case 0://直接数値
                                    Bar_Direct_Val2 = 0;
                                    for (r = 11; r < 15; r++){
                                        Bar_Direct_Val2 = Bar_Direct_Val2 << 4;
                                        Bar_Direct_Val2 = Bar_Direct_Val2 + CNV_HEX(PRG_COM[Program_No, r]);
                                    }
                                    break;
                                case 1://TP32bit
                                    TP_Num = CNV_HEX(PRG_COM[Program_No, 16]) << 8;
                                    TP_Num = TP_Num + ((CNV_HEX(PRG_COM[Program_No, 17])) << 4);
                                    TP_Num = TP_Num + ((CNV_HEX(PRG_COM[Program_No, 18])));
                                    TP_Num = TP_Num - 1;
                                    TP_Num2 = TP_Num;
                                    Bar_Direct_Val2 = TP_Val1[TP_Num];
                                    break;
                                case 3://Ether32bit
                                    TP_Num = CNV_HEX(PRG_COM[Program_No, 16]) << 8;
                                    TP_Num = TP_Num + ((CNV_HEX(PRG_COM[Program_No, 17])) << 4);
                                    TP_Num = TP_Num + ((CNV_HEX(PRG_COM[Program_No, 18])));
                                    TP_Num = TP_Num - 1;
                                    TP_Num2 = TP_Num;
                                    Bar_Direct_Val2 = Ether_Val1[TP_Num];
                                    break;
                                case 4://TP/Ether浮動小数点
                                    break;
                            }
                            Barcode_jude(Bar_Direct_Val1,Bar_Direct_Val2,Bar_Connection,Bar_Match);
                            break;
                        // As in the serial form, a floating first operand ends with no comparison.
                        case 4://TP/Ether浮動小数点
                            break;
                    }
                }
                break;
            case 11://入力なしのため、処理なし。
                break;
			case 12: //入力なしのため、処理なし。
				break;
		}
	}
}
}
