<Form>
  <Button Name="__button1" Text="register" />
  <Button Name="__button2" Text="login" />
  <Button Name="__button3" Text="payment" />
  <Button Name="__button4" Text="setpwd" />
</Form>
