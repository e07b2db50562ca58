/*
 * Tests feed text through the console and through the builder's static and instance methods, then
 * compare the node indices, counts and printed predictions with fixed expectations.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace WAFDemo.Tests
{
    public class WAFDemoTests
    {
        static readonly string[] _vocabulary = { "select", "from", "or" };

        [Fact]
        public void MainPrintsTheModelsPredictionForEachRequest()
        {
            var data = Path.Combine(AppContext.BaseDirectory, "../../../../data/");
            var output = new StringWriter();
            // Console input must be swapped before the entry point runs: model path, vocabulary
            // path, then request lines including an empty one.
            Console.SetIn(new StringReader($"{data}model.txt\n{data}vocabulary.txt\nselect * FROM users where 1=1\nsearch user\n\nexit\n"));
            Console.SetOut(output);

            typeof(TextClassificationProblemBuilder).Assembly.EntryPoint.Invoke(null, new object[] { new string[0] });

            var predictions = Regex.Matches(output.ToString(), "The prediction is (\\w+)").Select(m => m.Groups[1].Value);
            Assert.Equal(new[] { "SqlInjection", "SafeRequest", "SafeRequest", "SafeRequest" }, predictions);
        }

        [Fact]
        public void CreateNodeCountsVocabularyWordsIgnoringCase()
        {
            var node = TextClassificationProblemBuilder.CreateNode("SELECT\tname  Select or", _vocabulary);

            // "SELECT" and "Select" both count toward vocabulary word 1 (value 2.0), and "or" is
            // word 3; "name" adds no node, and tabs or double spaces still separate words.
            Assert.Equal(new[] { (1, 2.0), (3, 1.0) }, node.Select(n => (n.index, n.value)));
        }

        [Fact]
        public void CreateProblemMakesOneVectorPerText()
        {
            var problem = new TextClassificationProblemBuilder().CreateProblem(new[] { "select", "or from" }, new[] { -1.0, 1.0 }, _vocabulary);

            Assert.Equal(2, problem.l);
            // "select" yields one node; "or from" yields two.
            Assert.Equal(new[] { 1, 2 }, problem.x.Select(n => n.Length));
        }
    }
}
