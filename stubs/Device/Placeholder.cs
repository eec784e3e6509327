namespace Microsoft.WindowsCE.Forms { }
