// Gain : sortie = entree * rpar_1 (virgule fixe, /65536 remplace par le denominateur)
//Calcul_Block
pout_1=(pin_1*rpar_1)/65536;
//END_SEC
