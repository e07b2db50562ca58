// Stand-in for the libsvm.net package, which no registry here serves: only the members WAFDemo calls.
// The real work is done by Debian's libsvm (package libsvm3) through DllImport.
using System;
using System.Linq;
using System.Runtime.InteropServices;

namespace libsvm
{
    public struct svm_node
    {
        public int index;
        public double value;
    }

    public class svm_problem
    {
        public int l;
        public double[] y;
        public svm_node[][] x;
    }

    public class C_SVC
    {
        [DllImport("libsvm.so.3")]
        static extern IntPtr svm_load_model(string modelFileName);

        [DllImport("libsvm.so.3")]
        static extern double svm_predict(IntPtr model, svm_node[] x);

        readonly IntPtr _model;

        public C_SVC(string modelFileName)
        {
            _model = svm_load_model(modelFileName);
            if (_model == IntPtr.Zero)
            {
                throw new ArgumentException("libsvm cannot read the model " + modelFileName);
            }
        }

        public double Predict(svm_node[] x)
        {
            // libsvm reads the vector up to a node with index -1.
            return svm_predict(_model, x.Append(new svm_node { index = -1 }).ToArray());
        }
    }
}
