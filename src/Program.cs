using System;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using NLog;

namespace DiadocSender
{
	internal static class Program
	{
		private static readonly Logger Logger = NLog.LogManager.GetCurrentClassLogger();

		/// <summary>
		///     The main entry point for the application.
		/// </summary>
		[STAThread]
		private static void Main(string[] args)
		{
			// Прочие фиксы
			ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

			//Обработка необработанных ошибок
			//Необработанные ошибки из обработчиков событий Windows Forms
			Application.ThreadException += ApplicationOnThreadException;
			//Необработанные исключения из потоков не Forms
			AppDomain.CurrentDomain.UnhandledException += CurrentDomainOnUnhandledException;
			//Логирование исключений выполняемых задач/методов
			TaskScheduler.UnobservedTaskException += TaskSchedulerOnUnobservedTaskException;

			// These two calls must run before the first form is created, which happens in
			// Application.Run below.
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);

			//Если передан аргумент запуска "-inn $inn", то открываем форму для этой организации
			string orgFlag = args.FirstOrDefault(f => f == "-inn");
			// Without "-inn" the form opens with no organisation; any other arguments are ignored.
			if (orgFlag != null)
			{
				// The value is the argument right after "-inn". If "-inn" is the last argument,
				// org is null and no form is opened, so the program exits without showing
				// anything.
				string org = args.SkipWhile(s => s != orgFlag).Skip(1).FirstOrDefault();
				if (org != null)
				{
					Application.Run(new MainForm(org));
				}
			}
			else
			{
				Application.Run(new MainForm());
			}
		}

		//Задачи асинхронные выполнялись до проставления всех флагов - из catch в вызывающей методе их уже никто не ловит и всё вываливается в unhandled
		private static void TaskSchedulerOnUnobservedTaskException(object sender, UnobservedTaskExceptionEventArgs e)
		{
			// Необработанное исключение в задаче, нужно обработать и пометить как обработанное
			if (e.Observed)
				return;
			
			//Пишем в лог
			Logger.Error(e.Exception, "Непредвиденная ошибка");
			// Flush before HandleException because the process is killed there and buffered log
			// entries would otherwise be lost.
			NLog.LogManager.Flush();

			//Уведомляем пользователя и закрываем процесс (процесс НЕ закрывается автоматически при ошибках)
			HandleException(e.Exception);
		}


		/// <summary>
		/// Windows Forms raises this for exceptions thrown in UI event handlers instead of ending
		/// the process.
		/// </summary>
		private static void ApplicationOnThreadException(object sender, ThreadExceptionEventArgs e)
		{
			//Уведомляем пользователя и закрываем процесс (процесс НЕ закрывается автоматически при ошибках)
			HandleException(e.Exception);
		}

		/// <summary>
		/// ExceptionObject may be something not derived from Exception, so it is wrapped to give
		/// HandleException a message to show.
		/// </summary>
		private static void CurrentDomainOnUnhandledException(object sender, UnhandledExceptionEventArgs e)
		{
			//Уведомляем пользователя и закрываем процесс (процесс НЕ закрывается автоматически при ошибках)
			HandleException(e.ExceptionObject as Exception ?? new Exception("Необработанное исключение не унаследованное от System.Exception: " + e.ExceptionObject.ToString()));
		}

		//Универсальный метод уведомляющий пользователя об ошибке
		private static void HandleException(Exception ex)
		{
			// Logging, flushing and showing the message may themselves throw; the empty catch
			// swallows that so the finally block still kills the process.
			try
			{
				//На всякий случай еще раз пишем в лог
				Logger.Error(ex, "Непредвиденная ошибка");
				NLog.LogManager.Flush();
				MessageBox.Show("К сожалению, произошла непредвиденная ошибка.\n" + ex.Message, "Непредвиденная ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch
			{
			}
			finally
			{
				//Закрываем процесс (процесс НЕ закрывается автоматически при ошибках)
				Process.GetCurrentProcess().Kill();
			}
		}
	}
}
