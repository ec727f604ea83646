/* Stand-in for the board's user corrector header: the D_CCA variables the corrector reads
   and writes (placed by the linker script). */
#ifndef CORRECT_USER_H
#define CORRECT_USER_H
extern short I_Consigne_BF, I_Mesure_BF, S_Reg_SCor, S_Ecart;
extern unsigned short I_Evt;
#endif
