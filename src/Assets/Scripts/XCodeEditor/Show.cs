public delegate void Show();
