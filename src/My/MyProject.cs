using System.IO;
using System.Windows.Forms;

namespace SimulationExam.My
{
	/// <summary>
	/// What VB's My namespace gives the code: the default instance of each form, made anew once
	/// the last one is disposed, and the folder the program runs from.
	/// </summary>
	internal static class MyProject
	{
		internal static class Forms
		{
			private static frmexam m_frmexam;
			private static frmexhibit m_frmexhibit;
			private static frmflashcard m_frmflashcard;
			private static frmgrade m_frmgrade;
			private static frmnotes m_frmnotes;
			private static frmreview m_frmreview;
			private static frmsimlet m_frmsimlet;
			private static frmsimulator m_frmsimulator;

			public static frmexam frmexam => Create(ref m_frmexam);
			public static frmexhibit frmexhibit => Create(ref m_frmexhibit);
			public static frmflashcard frmflashcard => Create(ref m_frmflashcard);
			public static frmgrade frmgrade => Create(ref m_frmgrade);
			public static frmnotes frmnotes => Create(ref m_frmnotes);
			public static frmreview frmreview => Create(ref m_frmreview);
			public static frmsimlet frmsimlet => Create(ref m_frmsimlet);
			public static frmsimulator frmsimulator => Create(ref m_frmsimulator);

			private static T Create<T>(ref T instance) where T : Form, new()
			{
				if (instance == null || instance.IsDisposed) {
					instance = new T();
				}
				return instance;
			}
		}

		internal static class Application
		{
			internal static class Info
			{
				public static string DirectoryPath => Path.GetDirectoryName(typeof(MyProject).Assembly.Location);
			}
		}
	}
}
