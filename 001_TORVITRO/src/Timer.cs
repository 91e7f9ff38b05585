namespace TORVITRO
{
	using System;
	using System.Windows.Forms;
	
	/// <summary>
	/// Single C# methods providing waiting for a given period but allowing background
	/// processing.
	/// </summary>
	public static class Timer
	{
		/// <summary> 
		/// Wait for a given period but allow background processing.
		/// </summary>
		/// <param name="millisecond">waiting period</param>
        public static void Wait(int millisecond) 
		{ 
			// Busy-waits against the millisecond tick count. DoEvents runs queued window messages,
			// so event handlers can re-enter during the wait.
			int t = Environment.TickCount + millisecond;
			while(t > Environment.TickCount) System.Windows.Forms.Application.DoEvents();
		}

		/// <summary> 
		/// Wait for a given period and specifyif other application must continue.
		/// </summary>
		/// <param name="millisecond">waiting period</param>
		/// <param name="doEvents">continue other application process</param>
		public static void Wait(int millisecond, bool doEvents) 
		{ 
			int t = Environment.TickCount + millisecond;
			// With doEvents false the loop spins without pumping messages, so windows stop
			// repainting until it ends.
			while(t > Environment.TickCount) 
				if(doEvents) System.Windows.Forms.Application.DoEvents();
		}


        public static void DoEvents()
        {
            System.Windows.Forms.Application.DoEvents();
        }
    }
}
