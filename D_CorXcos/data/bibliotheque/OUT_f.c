// Sortie du correcteur : la variable cible prend la valeur de la liaison
//Calcul_Block
name=link_;
//END_SEC
