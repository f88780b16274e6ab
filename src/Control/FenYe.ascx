<%@ Control Language="C#" Inherits="Control_FenYe" %>
<asp:Literal ID="LitPage" runat="server" />
<asp:LinkButton runat="server" Text="上一页" CommandArgument="-1" OnCommand="btnPage_Command" />
<asp:LinkButton runat="server" Text="下一页" CommandArgument="1" OnCommand="btnPage_Command" />
