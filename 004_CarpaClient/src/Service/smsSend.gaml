<Form>
  <TextEdit Name="phonelist" />
  <Button Name="__button1" Text="doSelectPhone" />
  <MemoEdit Name="message" DataField="message" />
  <DropDownEdit Name="template" DataField="template" />
  <Button Name="__button2" Text="doSend" />
  <Button Name="__button3" Text="doSave" />
  <Button Name="__button4" Text="doDel" />
  <Button Name="__button5" Text="doDelPhone" />
  <Button Name="__button6" Text="doDelMessage" />
</Form>
