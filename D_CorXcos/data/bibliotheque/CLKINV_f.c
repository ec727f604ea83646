// Entree evenement du correcteur : la liaison evenement prend la valeur de la variable cible
//Calcul_Block
ev_=name;
//END_SEC
