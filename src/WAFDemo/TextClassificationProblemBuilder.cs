/*
 * Converts whitespace-separated text into sparse libsvm vectors of word counts over a fixed
 * vocabulary, and pairs such vectors with labels in an svm_problem.
 */
using libsvm;
using System;
using System.Collections.Generic;
using System.Linq;

namespace WAFDemo
{
    public class TextClassificationProblemBuilder
    {
        public svm_problem CreateProblem(IEnumerable<string> x, double[] y, IReadOnlyList<string> vocabulary)
        {
            return new svm_problem { y = y, x = x.Select(xVector => CreateNode(xVector, vocabulary)).ToArray(), l = y.Length };
        }

        public static svm_node[] CreateNode(string x, IReadOnlyList<string> vocabulary)
        {
            var nodesList = new List<svm_node>(vocabulary.Count);
            var words = x.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);

            for (var i = 0; i < vocabulary.Count; i++)
            {
                // Tokens match whole and case-insensitively. With "SELECT * from select" and
                // vocabulary[2]="select", this gives index 3 with value 2. Zero counts are
                // skipped, so indices ascend.
                var count = words.Count(s => string.Equals(s, vocabulary[i], StringComparison.OrdinalIgnoreCase));
                if (count != 0)
                {
                    nodesList.Add(new svm_node { index = i + 1, value = count });
                }
            }

            return nodesList.ToArray();
        }
    }
}
