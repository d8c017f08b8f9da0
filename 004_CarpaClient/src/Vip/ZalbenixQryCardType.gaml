<Form>
  <TextEdit Name="typeName" />
  <DropDownEdit Name="cardType" />
  <DropDownEdit Name="discount" />
  <DropDownEdit Name="state" />
  <Button Name="__button1" Text="doConfirm" />
  <XWGrid Name="grid" />
  <Button Name="__button2" Text="Opens the card type editor with orderid 0 for a new type" />
  <Button Name="btnEdit" Text="doEdit" />
  <Button Name="__button3" Text="Deletes the selected type after confirmation and removes its row only when the server" />
  <Button Name="__button4" Text="doStop" />
  <Button Name="btnStart" Text="doStart" />
</Form>
