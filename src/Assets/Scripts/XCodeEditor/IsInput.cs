public delegate bool IsInput();
