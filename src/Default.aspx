<%@ Page Language="C#" %>
<!DOCTYPE html>
<html>
<head><title>Alarm Program</title></head>
<body>
    <h1>Alarm Program</h1>
    <ul>
        <li><a href="ac/Default.aspx">Alarm company sign-in</a></li>
        <li><a href="contactUs.aspx">Contact us</a></li>
        <li><a href="privacy.aspx">Privacy statement</a></li>
    </ul>
</body>
</html>
