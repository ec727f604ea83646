/* Stand-in for the EID210 board's data structures header (the board kit is not available). */
#ifndef STRUCTURES_DONNEES_H
#define STRUCTURES_DONNEES_H

#ifndef NULL
#define NULL ((void *)0)
#endif
#define TRUE 1
#define FALSE 0

/* fonctions du correcteur utilisateur : initialisation, correction, fin de liste (NULL) */
typedef void (*Fct_User)(void);
typedef Fct_User Cor_User[3];

/* mot de 16 evenements */
union word_bits
{
  unsigned short w;
  struct
  {
    unsigned short b15:1, b14:1, b13:1, b12:1, b11:1, b10:1, b9:1, b8:1,
                   b7:1, b6:1, b5:1, b4:1, b3:1, b2:1, b1:1, b0:1;
  } bit;
};

#endif
