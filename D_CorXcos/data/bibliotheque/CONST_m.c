// Constante : la sortie prend la valeur opar_1
//Calcul_Block
pout_1=opar_1;
//END_SEC
