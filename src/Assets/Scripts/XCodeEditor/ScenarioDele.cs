public delegate void ScenarioDele();
