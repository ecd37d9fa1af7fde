/*
 * Entry point: registers a console logger for unhandled exceptions, then starts DeltaProgram
 * either directly or, when the local switch is on, inside a new application domain.
 */
using DeltaGestion.GUI;
using System;
using System.Windows.Forms;
using System.ServiceProcess;

namespace DeltaGestion
{
    internal static partial class Program
    {
        [STAThread]
        static void Main()
        {
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(MyHandler);
            var MultiplesInstanciasDelta = false;
            if (MultiplesInstanciasDelta)
            {
                CrearInstancia();
                return;
            }
            IniciarNormal();
            
        }

        private static void IniciarNormal()
        {
            new DeltaProgram().Main();
        }

        /// <summary>
        /// Runs the program in an application domain of its own, so several can share one process.
        /// </summary>
        private static void CrearInstancia()
        {
            // A fresh GUID in "N" form (32 hex digits, no dashes) keeps each domain's name
            // distinct.
            AppDomain dominio = AppDomain.CreateDomain("DeltaGestion_" + Guid.NewGuid().ToString("N"));
            var programa = (DeltaProgram)dominio.CreateInstanceAndUnwrap(typeof(DeltaProgram).Assembly.FullName, typeof(DeltaProgram).FullName);
            programa.Main();
        }
        

        /// <summary>
        /// Only writes the message and whether the runtime is terminating to the console; it does
        /// not keep the process alive.
        /// </summary>
        private static void MyHandler(object sender, UnhandledExceptionEventArgs args)
        {
            Exception e = (Exception)args.ExceptionObject;
            Console.WriteLine("MyHandler caught : " + e.Message);
            Console.WriteLine("Runtime terminating: {0}", args.IsTerminating);
        }
    }
}
