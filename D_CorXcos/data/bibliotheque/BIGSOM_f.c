// Somme : chaque entree est ajoutee ou retranchee suivant le signe de son gain rpar
//Calcul_Block
pout_1=0;
//POUR i=1 TO RPAR
pout_1=pout_1 rpar_<i> pin_<i>;
//END_POUR
//END_SEC
