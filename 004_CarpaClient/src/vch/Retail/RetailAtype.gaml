<Form>
  <XWSelectorEdit Name="Branch" />
  <XWSelectorEdit Name="ACash" />
  <XWSelectorEdit Name="ACard" />
  <XWSelectorEdit Name="ATicket" />
  <Button Name="__button1" Text="OnSearch" />
  <XWGrid Name="Grid" />
  <Button Name="btnNew" Text="OnNewClick" />
  <Button Name="btnEdit" Text="OnEditClick" />
  <Button Name="btnDel" Text="OnDelClick" />
</Form>
