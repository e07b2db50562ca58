/*
 * Console demo that loads an SVM model and a vocabulary file, then repeatedly reads a request
 * line. Each line is turned into word-count features by
 * TextClassificationProblemBuilder.CreateNode and classified, and the mapped label is printed. The
 * loop checks for "exit" only after classifying, so "exit" itself is classified once before the
 * program stops.
 */
using System;
using System.Collections.Generic;
using System.IO;
using libsvm;


namespace WAFDemo
{
    class Program
    {


        /// <summary>
        /// Only labels -1 and 1 are mapped, so any other predicted label makes the lookup throw
        /// KeyNotFoundException.
        /// </summary>
        static Dictionary<int, string> _predictionDictionary = new Dictionary<int, string>()
        {
            {-1,"SqlInjection"},
            {1,"SafeRequest"}
        };

        static void Main(string[] args)
        {
            Console.WriteLine(new String('=', 50));

            Console.WriteLine("\rWAF DEMO");
            Console.WriteLine(new String('=', 50));
            Console.WriteLine("\nEnter Model Path:");

            var path = Console.ReadLine();

            Console.WriteLine(new String('=', 50));
            Console.WriteLine("\nEnter Vocabulary Path:");
            var vocPath = Console.ReadLine();


            var model = new C_SVC(path);
            var vocabulary = File.ReadAllLines(vocPath);

            Console.WriteLine(new String('=', 50));
            Console.WriteLine("The Model is ready. \r\nEnter a request to check:");
            Console.WriteLine(new String('=', 50));

            string requestForCheck;

            do
            {
                requestForCheck = Console.ReadLine();

                var node = TextClassificationProblemBuilder.CreateNode(requestForCheck, vocabulary);
                var prediction = model.Predict(node);
                Console.WriteLine("The prediction is {0}", _predictionDictionary[(int)prediction]);
                Console.WriteLine(new String('=', 50));
            } while (requestForCheck != "exit");

            Console.WriteLine("");
        }
    }
}
