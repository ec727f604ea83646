/* Stand-in for the EID210 board's linker script: code and data in the board's RAM, the D_CCA
   variables at fixed addresses. */
ENTRY(CUser)
MEMORY
{
  ram (rwx) : ORIGIN = 0x10000, LENGTH = 0x30000
}
SECTIONS
{
  .text : { *(.text*) *(.rodata*) } > ram
  .data : { *(.data*) } > ram
  .bss : { *(.bss*) *(COMMON) } > ram
}
I_Consigne_BF = 0x40000;
I_Mesure_BF = 0x40002;
S_Reg_SCor = 0x40004;
S_Ecart = 0x40006;
I_Evt = 0x40008;
