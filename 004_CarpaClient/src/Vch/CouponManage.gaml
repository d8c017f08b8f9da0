<Form>
  <XWGrid Name="grid" />
  <Button Name="__button1" Text="doShowBill" />
  <Button Name="__button2" Text="doInvalid" />
  <Button Name="__button3" Text="doValid" />
</Form>
