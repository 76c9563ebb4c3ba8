public delegate void DehaviorDele();
