public delegate void BuffOnUpdate();
