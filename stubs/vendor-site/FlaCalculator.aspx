<!-- Stand-in for the vendor's info page, served by server.py. -->
<html>
<body style="font-family: sans-serif; font-size: 12px">
<b>FLA Calculator II</b> &ndash; frame latency analysis of benchmark logs.
</body>
</html>
