<%@ Page Language="C#" %>
<html>
<head>
<title>Sample page</title>
</head>
<body>
<img src="logo.png">
<textarea name="comments"></textarea>
<script language="javascript">var answer = 42;</script>
<p>First line<br>Second line<br>Third line</p>
</body>
</html>
