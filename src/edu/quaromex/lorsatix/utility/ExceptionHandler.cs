/*
 * Offers static helpers that report an exception in different ways: print the caller's file and
 * method with the message and return, log it and rethrow it as a RuntimeException, or print the
 * full stack trace before rethrowing. Two further helpers end the process with a status code.
 */
using System;

namespace edu.quaromex.lorsatix.utility
{
    public class ExceptionHandler : global::java.lang.Object
    {

        static ExceptionHandler()
        {
            logger = global::java.util.logging.Logger.getLogger(global::ikvm.@internal.ClassLiteral<ExceptionHandler>.Value.getName());
        }

        public static void handleException(global::java.lang.Exception e)
        {
            // Index 2 of the current thread's trace skips the getStackTrace frame and this
            // method's own frame, so the printed file and method belong to whoever called
            // handleException; the exception's own trace is not used.
            global::java.lang.StackTraceElement[] stackTraceElements = global::java.lang.Thread.currentThread().getStackTrace();
            string fileName = stackTraceElements[2].getFileName();
            string methodName = stackTraceElements[2].getMethodName();
            // Output goes to standard output and the method returns normally, so callers continue
            // after the report.
            global::java.lang.System.@out.println(new global::java.lang.StringBuilder().append(fileName).append(":").append(methodName).append(":").append(global::java.lang.Throwable.instancehelper_getMessage(e)).toString());
        }

        public static void handleExceptionThrow(global::java.lang.Exception exception)
        {
            logger.log(global::java.util.logging.Level.SEVERE, global::java.lang.Throwable.instancehelper_getMessage(exception));
            // Only the message is carried over; the new RuntimeException is given no cause.
            throw new global::java.lang.RuntimeException(global::java.lang.Throwable.instancehelper_getMessage(exception));
        }

        public ExceptionHandler() : base()
        {
        }

        [global::IKVM.Attributes.Throws(new string[] 
        {
            "java.lang.RuntimeException"
        })]
        public static void handleExceptionExit(global::java.lang.Exception exception)
        {
            // Prints the message and the whole trace to standard error, logs the trace at SEVERE,
            // then rethrows with the message alone, so the process is not ended here.
            global::java.lang.System.err.println(new global::java.lang.StringBuilder().append("ExceptionHandler:").append(global::java.lang.Throwable.instancehelper_getMessage(exception)).toString());
            global::java.lang.System.err.println(new global::java.lang.StringBuilder().append("ExceptionHandler ").append(global::java.util.Arrays.toString(global::java.lang.Throwable.instancehelper_getStackTrace(exception))).toString());
            logger.log(global::java.util.logging.Level.SEVERE, global::java.util.Arrays.toString(global::java.lang.Throwable.instancehelper_getStackTrace(exception)));
            throw new global::java.lang.RuntimeException(global::java.lang.Throwable.instancehelper_getMessage(exception));
        }

        public static void safeExit(global::java.lang.Integer status)
        {
            // A null status throws NullPointerException on unboxing before exit is reached.
            global::java.lang.Runtime.getRuntime().exit(status.intValue());
        }

        /// <summary>
        /// Ends the process with status 1 after printing the message.
        /// </summary>
        public static void commandLineError(string status)
        {
            global::java.lang.System.err.println(status);
            global::java.lang.Runtime.getRuntime().exit(1);
        }

        /// <summary>
        /// Named after this class and used only by the two rethrowing helpers.
        /// </summary>
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final)]
        private static readonly global::java.util.logging.Logger logger;

    }
}
