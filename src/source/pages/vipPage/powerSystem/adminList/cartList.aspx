<%@ Page Language="C#" MasterPageFile="~/Site.master" Inherits="admin_Cart_CartList" %>
<%@ Register Src="~/Control/FenYe.ascx" TagName="FenYe" TagPrefix="uc" %>
<asp:Content ContentPlaceHolderID="contentplaceholder1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate>
订单号/会员 <asp:TextBox ID="txtSeach" runat="server" />
下单时间 <asp:TextBox ID="Time1" runat="server" /> 至 <asp:TextBox ID="Time2" runat="server" />
<asp:DropDownList ID="DropshopStatus" runat="server" />
<asp:Button ID="btnSearch" runat="server" Text="搜索" OnClick="btnSearch_Click" />
<asp:DataList ID="DataList1" runat="server" OnSelectedIndexChanged="DataList1_SelectedIndexChanged" OnDeleteCommand="DataList1_DeleteCommand">
<ItemTemplate>
<table>
<tr>
<td><asp:Literal ID="Uid" runat="server" Visible="false" Text='<%# Eval("Sid") %>' /><asp:LinkButton runat="server" CommandName="Select" Text='<%# Eval("shopNo") %>' /></td>
<td><%# Eval("UserName") %></td>
<td>应付 <%# Eval("ShouldPrice") %> 运费 <%# Eval("YunFei") %> 已付 <%# Eval("YfPrice") %> 实付 <%# Eval("SfPrice") %></td>
<td><%# Eval("BaseName") %><asp:Literal ID="LitshopStatus" runat="server" Visible="false" Text='<%# Eval("shopStatus") %>' /></td>
<td><%# Eval("ShopTime") %> / <%# Eval("EndTime") %></td>
<td><asp:LinkButton ID="LinkButton1" runat="server" CommandName="Delete" /></td>
</tr>
<tr id="trdetailCart" runat="server" visible="false">
<td colspan="6">收货人 <%# Eval("AUserName") %> <%# Eval("Amobile") %> <%# Eval("Atel") %> <%# Eval("Acode") %> <%# Eval("Asheng") %><%# Eval("Acity") %><%# Eval("Aadd") %>
<asp:Literal ID="LitChild" runat="server" /></td>
</tr>
</table>
</ItemTemplate>
</asp:DataList>
<uc:FenYe ID="FenYe1" runat="server" />
</ContentTemplate></asp:UpdatePanel>
</asp:Content>
